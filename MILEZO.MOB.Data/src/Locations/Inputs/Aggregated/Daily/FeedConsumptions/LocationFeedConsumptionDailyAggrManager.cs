/*
 * Model manager for aggregated feed-consumption records. It is tagged with the plugin types and
 * with a resource type equal to the API manager's resource id. GetPropertyList decides which
 * record fields are exposed as object properties.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions
{
    public class LocationFeedConsumptionDailyAggrManager : BaseProductionDailyAggregatedInputModelManager<LocationFeedConsumptionDailyAggr>
    {
        public LocationFeedConsumptionDailyAggrManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper) : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            ResourceType = "locations/feedconsumptions/machine_aggregate/daily";
        }

        /// <summary>
        /// Each call builds new property instances. SumProperty receives mAppSettings so it can
        /// choose a weight unit, and the four time properties share the base's mFarmTimeZoneHelper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new LocationIdProperty(),
                new SumProperty(mAppSettings),
                new ItemCountProperty(),
                new FromTickProperty(mFarmTimeZoneHelper),
                new ToTickProperty(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationFeedConsumptionDailyAggr>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationFeedConsumptionDailyAggr>(mFarmTimeZoneHelper)
            };
        }
    }
}
