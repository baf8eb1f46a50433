/*
 * Local model manager for duck broiler litter-quality records. The constructor sets the plugin
 * types, the resource type duck/maintainlitterqualities and the DuckBroiler category.
 * GetPropertyList builds the field list from DuckBroilerLitterQualityObjectInfoExtensions, whose
 * Amount is always marked required. CreateLogFromModel produces the activity-log entry for one
 * record.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities
{
    public class DuckBroilerLitterQualityManager : BaseActivityModelManager<DuckBroilerLitterQuality>
    {
        #region Constructors

        public DuckBroilerLitterQualityManager(ISyncService dataSyncService, IDatabaseService dbService,
            Settings.ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "duck/maintainlitterqualities";
            Category = ActivityCategory.DuckBroiler;
        }

        #endregion

        #region Methods

        public override List<IObjProperty> GetPropertyList()
        {
            // The subclass is used instead of the shared duck object info, so the Amount property
            // receives metadata with Required forced on.
            var objectInfo = new DuckBroilerLitterQualityObjectInfoExtensions();
            // AmountProperty also receives the application settings, and the time properties
            // receive the farm time zone helper.
            return new List<IObjProperty>()
            {
                new IdProperty<DuckBroilerLitterQuality>(),
                new LocationIdProperty<DuckBroilerLitterQuality>(objectInfo.LocationId),
                new ActivityTickProperty<DuckBroilerLitterQuality>(mFarmTimeZoneHelper, objectInfo.ActivityTick),
                new AmountProperty<DuckBroilerLitterQuality>(mAppSettings, objectInfo.Amount),
                new CreatedTimeProperty<DuckBroilerLitterQuality>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<DuckBroilerLitterQuality>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Always yields a one-entry list. The location becomes RelatedId, and the category enum is
        /// stored as its integer value.
        /// </summary>
        public override List<ActivityLog> CreateLogFromModel(DuckBroilerLitterQuality model)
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
