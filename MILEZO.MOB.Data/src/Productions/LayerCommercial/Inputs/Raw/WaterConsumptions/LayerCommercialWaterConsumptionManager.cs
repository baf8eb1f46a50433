/*
 * Registers layer commercial water consumption as a daily input resource and defines its property
 * descriptors. The constructor sets the plugin and resource type strings. GetPropertyList builds
 * the descriptors from the shared water consumption object info, giving the time fields the farm
 * time zone helper and the total volume the application settings.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production.WaterConsumption;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web;

using MOB.Common.DB;

using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public class LayerCommercialWaterConsumptionManager :
        BaseProductionDailyInputModelManager<LayerCommercialWaterConsumption>
    {
        public LayerCommercialWaterConsumptionManager(
            ISyncService dataSyncService, IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // Matches the resource string the water consumption API manager passes to its base
            // class.
            ResourceType = "layercommercial/waterconsumptions";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Field metadata handed to the descriptors; the SourceType and LocationId descriptors
            // get none.
            var apiInfo = new WaterConsumptionObjectInfo();

            // Built anew on every call, with Id leading and the modified time, then the created
            // time, closing the list.
            List<IObjProperty> propList = new List<IObjProperty> {
                new IdProperty<LayerCommercialWaterConsumption>(),

                new ActivityTickProperty<LayerCommercialWaterConsumption>(mFarmTimeZoneHelper,
                    apiInfo.ActivityTick),
                new WaterConsumptionTotalProperty<LayerCommercialWaterConsumption>(
                    mAppSettings, apiInfo.TotalWaterConsumption),
                new SourceTypeProperty<LayerCommercialWaterConsumption>(),
                new LocationIdProperty<LayerCommercialWaterConsumption>(),
                new CommentProperty<LayerCommercialWaterConsumption>(apiInfo.Comment),
                new AdditiveUsedProperty<LayerCommercialWaterConsumption>(apiInfo.Additive),
                new AdditiveUsedCommentProperty<LayerCommercialWaterConsumption>(
                    apiInfo.AdditiveComment),
                new WaterTreatmentProperty<LayerCommercialWaterConsumption>(apiInfo.WaterTreatment),
                new WaterTreatmentCommentProperty<LayerCommercialWaterConsumption>(
                    apiInfo.WaterTreatmentComment),

                new ModifiedTimeProperty<LayerCommercialWaterConsumption>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LayerCommercialWaterConsumption>(mFarmTimeZoneHelper)
            };

            return propList;
        }
    }
}
