/*
 * Describes turkey broiler water consumption records to the shared daily-input manager. The
 * constructor fixes the plugin and resource type strings. GetPropertyList returns a property
 * descriptor for each field. Several descriptors take field metadata from one
 * WaterConsumptionObjectInfo instance, and some use the farm time-zone helper or the application
 * settings held by the base.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    public class TurkeyBroilerWaterConsumptionManager : BaseProductionDailyInputModelManager<TurkeyBroilerWaterConsumption>
    {
        /// <summary>
        /// Parameters arrive as sync service, then database service, and are handed to the base in
        /// the opposite order.
        /// </summary>
        public TurkeyBroilerWaterConsumptionManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, Helper.FarmTimeZoneHelper farmTimeZoneHelper) : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/waterconsumptions";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // One metadata instance supplies the per-field settings shared by the descriptors
            // below.
            var metadata = new WaterConsumptionObjectInfo();

            // The activity tick, modified and created time descriptors receive the farm time-zone
            // helper, and the total uses application settings. The id, source type and location
            // descriptors take no metadata.
            return new List<IObjProperty>
            {
                new IdProperty<TurkeyBroilerWaterConsumption>(),
                new ActivityTickProperty<TurkeyBroilerWaterConsumption>(mFarmTimeZoneHelper, metadata.ActivityTick),
                new WaterConsumptionTotalProperty<TurkeyBroilerWaterConsumption>(mAppSettings, metadata.TotalWaterConsumption),
                new SourceTypeProperty<TurkeyBroilerWaterConsumption>(),
                new LocationIdProperty<TurkeyBroilerWaterConsumption>(),
                new CommentProperty<TurkeyBroilerWaterConsumption>(metadata.Comment),
                new AdditiveUsedProperty<TurkeyBroilerWaterConsumption>(metadata.Additive),
                new AdditiveUsedCommentProperty<TurkeyBroilerWaterConsumption>(metadata.AdditiveComment),
                new WaterTreatmentProperty<TurkeyBroilerWaterConsumption>(metadata.WaterTreatment),
                new WaterTreatmentCommentProperty<TurkeyBroilerWaterConsumption>(metadata.WaterTreatmentComment),
                new ModifiedTimeProperty<TurkeyBroilerWaterConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<TurkeyBroilerWaterConsumption>(mFarmTimeZoneHelper),
            };
        }
    }
}
