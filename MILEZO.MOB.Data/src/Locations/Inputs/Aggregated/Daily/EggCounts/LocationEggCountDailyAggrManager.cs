/*
 * Model manager for aggregated egg-count records. It is tagged with the plugin types and with a
 * resource type equal to the API manager's resource id. GetPropertyList decides which fields of a
 * record are exposed as object properties, and with what metadata.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts
{
    public class LocationEggCountDailyAggrManager : BaseProductionDailyAggregatedInputModelManager<LocationEggCountDailyAggr>
    {
        public LocationEggCountDailyAggrManager(ISyncService dataSyncService, IDatabaseService dbService, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings) : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";

            ResourceType = "locations/eggcounts/machine_aggregate/daily";
        }

        /// <summary>
        /// Each call builds a new list of new property instances. The four time properties share
        /// the base's mFarmTimeZoneHelper. SensorId, SensorName and SensorPlacement get no property
        /// here.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new LocationIdProperty(),
                new SumProperty(),
                new ItemCountProperty(),
				new FromTickProperty(mFarmTimeZoneHelper),
                new ToTickProperty(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationEggCountDailyAggr>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationEggCountDailyAggr>(mFarmTimeZoneHelper)
            };
        }
    }
}
