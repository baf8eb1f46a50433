/*
 * Describes the daily humidity aggregate to the shared model manager base. The constructor tags it
 * with plugin and resource type strings. GetPropertyList builds the property adapters through
 * which generic code reads and writes each field. The time-based properties share the base class's
 * mFarmTimeZoneHelper.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities
{
    public class LocationHumidityDailyAggrManager
        : BaseProductionDailyAggregatedInputModelManager<LocationHumidityDailyAggr>
    {
        public LocationHumidityDailyAggrManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            this.PluginType = "ProductionsCore";
            this.UiPluginType = "ProductionsCore";
            this.ResourceType = "locations/humidities/machine_aggregate/daily";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Built fresh on each call, so every caller gets its own property instances, returned
            // in the order listed here.
            List<IObjProperty> propList = new List<IObjProperty>()
            {
                new LocationIdProperty(),
                new AvgProperty(),
                new ItemCountProperty(),
                new FromTickProperty(mFarmTimeZoneHelper),
                new ToTickProperty(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationHumidityDailyAggr>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationHumidityDailyAggr>(mFarmTimeZoneHelper),
            };

            return propList;
        }
    }
}
