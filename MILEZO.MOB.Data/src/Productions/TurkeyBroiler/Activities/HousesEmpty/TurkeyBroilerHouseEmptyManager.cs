/*
 * Model manager for house-empty records. It sets plugin, resource type and turkey-broiler
 * category, and builds the editable property list from TurkeyHouseEmptyObjectInfo metadata using
 * generic property classes. Each record is mapped to a single activity log keyed to its location.
 * SourceType lives in the model but gets no property here, so it is not edited through this list.
 */
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty.Properties;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Logs;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.OrganizationUsers;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty
{
    public class TurkeyBroilerHouseEmptyManager : BaseActivityModelManager<TurkeyBroilerHouseEmpty>
    {
        readonly OrganizationUserManager mOrganizationUserManager;

        public TurkeyBroilerHouseEmptyManager(ISyncService dataSyncService, IDatabaseService dbService,
                                    ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper,
                                    OrganizationUserManager organizationUserManager)
          : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mOrganizationUserManager = organizationUserManager;
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/houseempties";
            Category = ActivityCategory.TurkeyBroiler;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Supplies the required flags for each property below; MoveInIdProperty links the
            // record to its move-in by id.
            var tempVar = new TurkeyHouseEmptyObjectInfo();

            // Generic property types bound to TurkeyBroilerHouseEmpty are used here, in the listed
            // order.
            return new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerHouseEmpty>(),
                new LocationIdProperty<TurkeyBroilerHouseEmpty>(tempVar.LocationId),
                new ActivityTickProperty<TurkeyBroilerHouseEmpty>(mFarmTimeZoneHelper, tempVar.ActivityTick),
                new MoveInIdProperty<TurkeyBroilerHouseEmpty>(tempVar.MoveInId),

                new CreatedTimeProperty<TurkeyBroilerHouseEmpty>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<TurkeyBroilerHouseEmpty>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Returns a one-element list. RelatedId is the location id, and ActivityTick is copied
        /// unchanged, even when null.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(TurkeyBroilerHouseEmpty model)
        {
            var list = new List<ActivityLog>();

            var log = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId,
            };

            list.Add(log);
            return list;
        }
    }
}
