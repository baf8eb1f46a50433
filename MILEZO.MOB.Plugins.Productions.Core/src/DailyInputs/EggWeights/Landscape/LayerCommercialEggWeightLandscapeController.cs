/*
 * Binds the egg-weight landscape chart to layer-commercial records. It fixes TData to
 * LayerCommercialEggWeight and the manager to LayerCommercialEggWeightManager and adds no
 * overrides, so data loading, per-day summing and the aim calculation all run as
 * BaseEggWeightLandscapeController defines them.
 */
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Landscape
{
    public class LayerCommercialEggWeightLandscapeController : BaseEggWeightLandscapeController<LayerCommercialEggWeight, LayerCommercialEggWeightManager>
    {
        /// <summary>
        /// Forwards every dependency unchanged to the base constructor, which stores them for
        /// GetData.
        /// </summary>
        public LayerCommercialEggWeightLandscapeController(ITaskSchedulerProvider schedulerProvider,
            MILEZO.MOB.Core.Connection.ConnectionManager connectionManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            LayerCommercialEggWeightManager eggWeightManager,
            CurveEggValueManager curveEggValueManager,
            FarmTimeZoneHelper timezoneHelper,
            ProductionsHelper productionHelper) : base(schedulerProvider, connectionManager, dbService, appSettings,
                eggWeightManager, curveEggValueManager, timezoneHelper, productionHelper)
        {

        }
    }
}
