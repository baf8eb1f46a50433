/*
 * Model manager for local egg-weight records, built on the daily-input base manager with the
 * database, sync service, settings and farm time-zone helper it receives. The constructor tags
 * records with plugin and resource types. GetPropertyList describes each field as a property
 * object, taking per-field definitions from a LayerEggWeightObjectInfo instance.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using System.Collections.Generic;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights.Properties;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public class LayerCommercialEggWeightManager : BaseProductionDailyInputModelManager<LayerCommercialEggWeight>
    {
        public LayerCommercialEggWeightManager(IDatabaseService dbService, 
            ISyncService dataSyncService, 
            ApplicationSettings appSettings, 
            FarmTimeZoneHelper farmTimeZoneHelper) 
            : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
        {
            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            // This is the same resource string the egg-weight API manager passes to its base
            // constructor, so keep the two in step.
            ResourceType = "layercommercial/eggweights";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // A new definition object and list are built on every call. The time-based properties
            // get the farm time-zone helper, and the weight property gets the application
            // settings.
            var def = new LayerEggWeightObjectInfo();

            return new List<IObjProperty>
            {
                new IdProperty<LayerCommercialEggWeight>(),
                new ActivityTickProperty<LayerCommercialEggWeight>(mFarmTimeZoneHelper, def.ActivityTick),
                new NumOfWeighedEggProperty<LayerCommercialEggWeight>(def.NumOfWeighedEggs),
                new TotalWeightProperty<LayerCommercialEggWeight>(mAppSettings, def.TotalWeight),
                new LocationIdProperty<LayerCommercialEggWeight>(def.LocationId),
                new ModifiedTimeProperty<LayerCommercialEggWeight>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LayerCommercialEggWeight>(mFarmTimeZoneHelper)
            };
        }
    }
}
