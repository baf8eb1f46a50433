/*
 * Configures the local manager for layer-commercial house-empty activities and supplies the two
 * hooks the base activity manager calls. The constructor sets the plugin names, resource path and
 * category that identify this activity type. GetPropertyList builds the property descriptors for
 * the model, taking field metadata from one HouseEmptyObjectInfo and giving the time-based
 * properties the farm time zone helper held by the base class. CreateLogFromModel turns a saved
 * model into activity log entries. Those entries reuse the same ResourceType and Category values,
 * so log entries and the resource path stay consistent.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.HouseEmpty;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty
{
    public class LayerCommercialHouseEmptyManager : BaseActivityModelManager<LayerCommercialHouseEmpty>
    {
        private readonly OrganizationUserManager mOrganizationUserManager;

        public LayerCommercialHouseEmptyManager(ISyncService dataSyncService, IDatabaseService dbService,
            ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper, OrganizationUserManager organizationUserManager) :
            base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mOrganizationUserManager = organizationUserManager;
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // This same string is written into each log's ResourceId in CreateLogFromModel, so
            // changing it also changes how new log entries are tagged.
            ResourceType = "layercommercial/houseempties";
            Category = ActivityCategory.LayerCommercial;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A single metadata instance feeds the location, activity tick and move-in properties,
            // so each one reads its settings from the same place.
            var objInfo = new HouseEmptyObjectInfo();
            return new List<IObjProperty>
            {
                new IdProperty<LayerCommercialHouseEmpty>(),
                new LocationIdProperty<LayerCommercialHouseEmpty>(objInfo.LocationId),
                new ActivityTickProperty<LayerCommercialHouseEmpty>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new MoveInIdProperty<LayerCommercialHouseEmpty>(objInfo.MoveInId),
                new CreatedTimeProperty<LayerCommercialHouseEmpty>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LayerCommercialHouseEmpty>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Always returns a list with exactly one entry, whose RelatedId is the emptied house's
        /// LocationId and whose category is the enum value cast to int.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(LayerCommercialHouseEmpty model)
        {
            var list = new List<ActivityLog>();
            var log = new ActivityLog
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId
            };
            list.Add(log);
            return list;
        }
    }
}
