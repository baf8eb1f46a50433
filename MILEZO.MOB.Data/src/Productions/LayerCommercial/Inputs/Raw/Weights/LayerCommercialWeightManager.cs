/*
 * Registers layer commercial weights as a daily input resource and lists their property
 * descriptors. The constructor sets the plugin and resource type strings. GetPropertyList draws
 * field metadata from the version-one layer weight object info, giving the time fields the farm
 * time zone helper and the weight the application settings.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Weight;

using MOB.Common.DB;

using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights
{
    public class LayerCommercialWeightManager :
        BaseProductionDailyInputModelManager<LayerCommercialWeight>
    {
        /// <summary>
        /// Takes the database service before the sync service, the reverse of the note and water
        /// managers, yet passes them to the base in the same order as they do.
        /// </summary>
        public LayerCommercialWeightManager(IDatabaseService dbService,
            ISyncService dataSyncService, ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "layercommercial/weights";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            LayerWeightObjectInfoV1 apiInfo = new LayerWeightObjectInfoV1();

            List<IObjProperty> propList = new List<IObjProperty> {
                new IdProperty<LayerCommercialWeight>(),

                new LocationIdProperty<LayerCommercialWeight>(apiInfo.LocationId),
                new ActivityTickProperty<LayerCommercialWeight>(mFarmTimeZoneHelper, apiInfo.ActivityTick),
                new WeightProperty<LayerCommercialWeight>(mAppSettings, apiInfo.WeightPerAnimal),
                new UniformityPercentageProperty<LayerCommercialWeight>(apiInfo.UniformityPercentage),
                new SourceTypeProperty<LayerCommercialWeight>(),
                new CommentProperty<LayerCommercialWeight>(apiInfo.Comment),

                new ModifiedTimeProperty<LayerCommercialWeight>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LayerCommercialWeight>(mFarmTimeZoneHelper)
            };

            return propList;
        }
    }
}
