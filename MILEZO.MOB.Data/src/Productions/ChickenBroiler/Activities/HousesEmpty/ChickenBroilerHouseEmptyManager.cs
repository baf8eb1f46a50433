/*
 * Describes broiler house-empty activities to the rest of the app: which plugin and resource they
 * belong to, which properties are shown, and how each record becomes an activity log entry. The
 * constructor fixes the identity strings and category that the base model manager relies on.
 * GetPropertyList turns the shared house-empty metadata into property descriptors, passing the
 * farm time zone helper to every time-based one. CreateLogFromModel produces exactly one log entry
 * per record.
 */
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
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty
{
    /// <summary>
    /// Control the house empty behavior and manage the local DB CRUD operations for the activity
    /// </summary>
    public class ChickenBroilerHouseEmptyManager : BaseActivityModelManager<ChickenBroilerHouseEmpty>
    {
        private readonly OrganizationUserManager mOrganizationUserManager;
        public ChickenBroilerHouseEmptyManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper,
            OrganizationUserManager organizationUserManager)
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            // The organization user manager is injected and stored here.
            mOrganizationUserManager = organizationUserManager;

            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Must stay equal to the resource key used by ChickenBroilerHouseEmptyApiManager,
            // since both name the same server resource.
            ResourceType = "broiler/houseempties";
            Category = ActivityCategory.ChickenBroiler;
        }

        /// <summary>
        /// Builds a fresh list of six property descriptors on each call, taking labels and limits
        /// from HouseEmptyObjectInfo; the tick, created and modified time properties use the farm
        /// time zone helper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new HouseEmptyObjectInfo();

            return new List<IObjProperty>
            {
                new IdProperty<ChickenBroilerHouseEmpty>(),
                new LocationIdProperty<ChickenBroilerHouseEmpty>(objInfo.LocationId),
                new ActivityTickProperty<ChickenBroilerHouseEmpty>(mFarmTimeZoneHelper,objInfo.ActivityTick),
                new MoveInIdProperty<ChickenBroilerHouseEmpty>(objInfo.MoveInId),
                new CreatedTimeProperty<ChickenBroilerHouseEmpty>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<ChickenBroilerHouseEmpty>(mFarmTimeZoneHelper)
            };
        }

        // override the function to create the activity log
        public override List<ActivityLog> CreateLogFromModel(ChickenBroilerHouseEmpty model)
        {
            // Returns a single-entry list; RelatedId points the log at the house location, and the
            // category enum is stored as its int value.
            var logs = new List<ActivityLog>();

            var log = new ActivityLog()
            {
                ObjId = model.Id,
                CategoryType = (int)Category,
                ResourceId = ResourceType,
                RelatedId = model.LocationId,
                ActivityTick = model.ActivityTick,
                FarmId = model.FarmId
            };

            logs.Add(log);

            return logs;
        }
    }
}
