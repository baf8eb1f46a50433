/*
 * Sets up the local model manager for broiler water consumption records. The constructor assigns
 * the plugin, UI plugin and resource identifiers. GetPropertyList returns the property adapters
 * that describe the record's fields. Descriptors come from a WaterConsumptionObjectInfo, time
 * fields use the base class's farm time-zone helper, and the total also receives the application
 * settings.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Production.WaterConsumption;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    public class ChickenBroilerWaterConsumptionManager : BaseProductionDailyInputModelManager<ChickenBroilerWaterConsumption>
    {
        public ChickenBroilerWaterConsumptionManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "broiler/waterconsumptions";
        }

        /// <summary>
        /// Each call creates its own WaterConsumptionObjectInfo and list, so the result can be
        /// changed by a caller without affecting the next call.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var objInfo = new WaterConsumptionObjectInfo();
            return new List<IObjProperty>
            {
                new IdProperty<ChickenBroilerWaterConsumption>(),
                new ActivityTickProperty<ChickenBroilerWaterConsumption>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new WaterConsumptionTotalProperty<ChickenBroilerWaterConsumption>(mAppSettings, objInfo.TotalWaterConsumption),
                new SourceTypeProperty<ChickenBroilerWaterConsumption>(),
                new LocationIdProperty<ChickenBroilerWaterConsumption>(),
                new CommentProperty<ChickenBroilerWaterConsumption>(objInfo.Comment),


                new AdditiveUsedProperty<ChickenBroilerWaterConsumption>(objInfo.Additive),
                new AdditiveUsedCommentProperty<ChickenBroilerWaterConsumption>(objInfo.AdditiveComment),
                new WaterTreatmentProperty<ChickenBroilerWaterConsumption>(objInfo.WaterTreatment),
                new WaterTreatmentCommentProperty<ChickenBroilerWaterConsumption>(objInfo.WaterTreatmentComment),


                new ModifiedTimeProperty<ChickenBroilerWaterConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<ChickenBroilerWaterConsumption>(mFarmTimeZoneHelper),
            };
        }
    }
}
