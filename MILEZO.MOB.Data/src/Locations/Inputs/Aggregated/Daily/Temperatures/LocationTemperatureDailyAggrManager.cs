/*
 * Registers the daily temperature aggregate with the shared manager base. The constructor sets the
 * plugin and resource type strings. GetPropertyList returns the property adapters that generic
 * code uses to read and write each field. Unlike the humidity manager, this one also gives the
 * average property the application settings, so it can pick a temperature unit.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures
{
    public class LocationTemperatureDailyAggrManager
        : BaseProductionDailyAggregatedInputModelManager<LocationTemperatureDailyAggr>
    {
        public LocationTemperatureDailyAggrManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            this.PluginType = "ProductionsCore";
            this.UiPluginType = "ProductionsCore";
            this.ResourceType = "locations/temperatures/machine_aggregate/daily";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A fresh list with fresh properties is built on each call. AvgProperty gets
            // mAppSettings from the base class and reads the user's unit system from it when
            // initialized.
            List<IObjProperty> propList = new List<IObjProperty>()
            {
                new LocationIdProperty(),
                new AvgProperty(mAppSettings),
                new ItemCountProperty(),
                new FromTickProperty(mFarmTimeZoneHelper),
                new ToTickProperty(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationTemperatureDailyAggr>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationTemperatureDailyAggr>(mFarmTimeZoneHelper),
            };

            return propList;
        }
    }
}
