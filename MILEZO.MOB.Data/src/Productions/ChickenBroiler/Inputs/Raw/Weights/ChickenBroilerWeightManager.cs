/*
 * Sets up the local model manager for broiler weight records. The constructor sets the plugin, UI
 * plugin and resource identifiers. GetPropertyList lists the property adapters for the record's
 * fields. Descriptors come from a BroilerWeightObjectInfoV3, the time fields use the inherited
 * farm time-zone helper, and the weight adapter also receives the application settings.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.Weight;
using MILEZO.Shared.Plugins.Main;
using MILEZO.Shared.Production;
using MILEZO.Shared.Production.Weight;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    public class ChickenBroilerWeightManager : BaseProductionDailyInputModelManager<ChickenBroilerWeight>
    {
        public ChickenBroilerWeightManager(IDatabaseService dbService,
            MILEZO.MOB.Data.Sync.ISyncService dataSyncService,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "broiler/weights";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A new descriptor object and list are built on every call, so a caller that changes
            // the returned list does not affect later calls.
            var objInfo = new BroilerWeightObjectInfoV3();
            return new List<IObjProperty>
            {
                new IdProperty<ChickenBroilerWeight>(),
                new LocationIdProperty<ChickenBroilerWeight>(objInfo.LocationId),
                new ActivityTickProperty<ChickenBroilerWeight>(mFarmTimeZoneHelper, objInfo.ActivityTick),
                new WeightProperty<ChickenBroilerWeight>(mAppSettings, objInfo.WeightPerAnimal),
                new UniformityPercentageProperty<ChickenBroilerWeight>(objInfo.UniformityPercentage),
                new SourceTypeProperty<ChickenBroilerWeight>(),
                new CommentProperty<ChickenBroilerWeight>(objInfo.Comment),

                new ModifiedTimeProperty<ChickenBroilerWeight>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<ChickenBroilerWeight>(mFarmTimeZoneHelper),
            };
        }
    }
}
