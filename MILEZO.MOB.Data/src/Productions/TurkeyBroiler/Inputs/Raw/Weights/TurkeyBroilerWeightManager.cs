/*
 * Describes turkey broiler weight records to the shared daily-input manager. The constructor fixes
 * the plugin and resource type strings. GetPropertyList builds the field descriptors, taking
 * per-field settings from one TurkeyWeightObjectInfoV3 instance, the farm time-zone helper for
 * time fields and application settings for the weight value.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.Weight;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public class TurkeyBroilerWeightManager : BaseProductionDailyInputModelManager<TurkeyBroilerWeight>
    {
        /// <summary>
        /// Database and sync services are handed to the base in the same order they arrive here.
        /// </summary>
        public TurkeyBroilerWeightManager(IDatabaseService dbService, ISyncService dataSyncService,ApplicationSettings appSettings, Helper.FarmTimeZoneHelper farmTimeZoneHelper) : base(dbService, dataSyncService, appSettings,farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "turkey/weights";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // The same V3 object info type also feeds the Required flag of GenderProperty.
            var metadata = new TurkeyWeightObjectInfoV3();

            // GenderProperty is the turkey-specific descriptor and builds its own metadata, so it
            // takes no argument. The source type and id descriptors take none either.
            return new List<IObjProperty>
            {
                //Common
                new IdProperty<TurkeyBroilerWeight>(),
                new LocationIdProperty<TurkeyBroilerWeight>(metadata.LocationId),
                new ActivityTickProperty<TurkeyBroilerWeight>(mFarmTimeZoneHelper, metadata.ActivityTick),
                new GenderProperty(),
                new WeightProperty<TurkeyBroilerWeight>(mAppSettings, metadata.WeightPerAnimal),
                new UniformityPercentageProperty<TurkeyBroilerWeight>(metadata.UniformityPercentage),
                new SourceTypeProperty<TurkeyBroilerWeight>(),
                new CommentProperty<TurkeyBroilerWeight>(metadata.Comment),
                new ModifiedTimeProperty<TurkeyBroilerWeight>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<TurkeyBroilerWeight>(mFarmTimeZoneHelper),
            };
        }
    }
}
