/*
 * Weight-specific manager for daily aggregated weight rows; it inherits the farm, location and
 * tick queries of the shared base. It fixes the plugin and resource types and lists the properties
 * that expose a row's fields. The unit settings go to the average property, and the farm time zone
 * helper goes to the time fields.
 */
using MOB.Common.DB;

using SQLite;

using System.Collections.Generic;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;

using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties;
using MILEZO.Shared.Production.Weight;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights
{
    public class LocationWeightDailyAggrManager : BaseProductionDailyAggregatedInputModelManager<LocationWeightDailyAggr>
    {
        public LocationWeightDailyAggrManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
             : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Same path as the ResourceId used by LocationWeightDailyAggrApiManager.
            ResourceType = "locations/weights/machine_aggregate/daily";
        }
        public override List<IObjProperty> GetPropertyList()
        {
            var metadata = new WeightObjectInfo();
            // Fields without a property here, such as FarmId, are not exposed through this list.
            return new List<IObjProperty>
            {
                new LocationIdProperty(),
                new AvgProperty(mAppSettings),
                new ItemCountProperty(),
                new FromTickProperty(mFarmTimeZoneHelper),
                new ToTickProperty(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationWeightDailyAggr>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationWeightDailyAggr>(mFarmTimeZoneHelper)
            };
        }
    }
}
