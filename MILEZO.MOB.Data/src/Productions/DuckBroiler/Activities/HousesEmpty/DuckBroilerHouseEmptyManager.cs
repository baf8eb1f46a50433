/*
 * Local model manager for duck broiler house-empty records. The constructor fixes the plugin
 * types, the resource type duck/houseempties and the DuckBroiler category. GetPropertyList
 * describes the record's fields using metadata from the shared duck house-empty object info.
 * CreateLogFromModel turns one record into activity-log entries keyed by the same category and
 * resource type.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.DuckMgmt.Web;
using MOB.Common.DB;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty
{
    public class DuckBroilerHouseEmptyManager: BaseActivityModelManager<DuckBroilerHouseEmpty>
    {
        #region Fields

        private readonly OrganizationUserManager mOrganizationUserManager;

        #endregion

        #region Constructors

        public DuckBroilerHouseEmptyManager(ISyncService dataSyncService, IDatabaseService dbService,
            ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper, OrganizationUserManager organizationUserManager)
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            mOrganizationUserManager = organizationUserManager;
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "duck/houseempties";
            Category = ActivityCategory.DuckBroiler;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A new object info is created on each call, and each property takes its own piece of it.
        /// The time properties use the farm's time zone helper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objectInfo = new DuckHouseEmptyObjectInfo();
            return new List<IObjProperty>()
            {
                new IdProperty<DuckBroilerHouseEmpty>(),
                new LocationIdProperty<DuckBroilerHouseEmpty>(objectInfo.LocationId),
                new ActivityTickProperty<DuckBroilerHouseEmpty>(mFarmTimeZoneHelper, objectInfo.ActivityTick),
                new MoveInIdProperty<DuckBroilerHouseEmpty>(objectInfo.MoveInId),
                new CreatedTimeProperty<DuckBroilerHouseEmpty>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<DuckBroilerHouseEmpty>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Returns a list with exactly one entry. The house location goes into RelatedId, and the
        /// record's id, farm and tick are copied as they are, including nulls. The category enum is
        /// stored as its integer value.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(DuckBroilerHouseEmpty model)
        {
            var result = new List<ActivityLog>();
            var log = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId,
            };
            result.Add(log);
            return result;
        }

        #endregion
    }
}
