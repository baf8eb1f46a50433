/*
 * Registers the daily water consumption aggregate with the shared manager base. The constructor
 * sets plugin and resource type strings. GetPropertyList supplies the adapters that generic code
 * uses for each field. This constructor takes settings before the time zone helper, the reverse of
 * the humidity and temperature managers, but it hands them to the base in the same order. The sum
 * property receives the settings so it can pick a volume unit.
 */
using MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.WaterConsumption;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions
{
    public class LocationWaterConsumptionDailyAggrManager
        : BaseProductionDailyAggregatedInputModelManager<LocationWaterConsumptionDailyAggr>
    {
        public LocationWaterConsumptionDailyAggrManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            this.PluginType = "ProductionsCore";
            this.UiPluginType = "ProductionsCore";
            this.ResourceType = "locations/waterconsumptions/machine_aggregate/daily";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // The instance is discarded at once, so only side effects of the
            // WaterConsumptionObjectInfo constructor matter here.
            _ = new WaterConsumptionObjectInfo();

            List<IObjProperty> propList = new List<IObjProperty>()
            {
                new LocationIdProperty(),
                new SumProperty(mAppSettings),
                new ItemCountProperty(),
                new FromTickProperty(mFarmTimeZoneHelper),
                new ToTickProperty(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationWaterConsumptionDailyAggr>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationWaterConsumptionDailyAggr>(mFarmTimeZoneHelper),
            };

            return propList;
        }
    }
}
