/*
 * Binds the portrait water-consumption detail controller base to layer commercial raw records and
 * their manager, adding no members beyond a pass-through constructor.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OxyPlot;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated.Properties;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait
{
    /// <summary>
    /// Fixes the base's record type to LayerCommercialWaterConsumption and its manager type to
    /// LayerCommercialWaterConsumptionManager; everything else is inherited.
    /// </summary>
    public class LayerCommercialWaterConsumptionDetailController : BaseWaterConsumptionDetailController<LayerCommercialWaterConsumption, LayerCommercialWaterConsumptionManager>
    {
        /// <summary>
        /// Unlike the landscape controllers, this takes no ConnectionManager. The argument order
        /// differs from the base call: appSettings arrives third but is passed ninth, between
        /// productionHelper and timeZoneHelper, so keep that mapping when adding or reordering
        /// parameters.
        /// </summary>
        public LayerCommercialWaterConsumptionDetailController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            LayerCommercialWaterConsumptionManager manager,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            CurveWaterValueManager curveWaterValueManager,
            LocationWaterConsumptionDailyAggrManager aggrManager,
            ProductionsHelper productionHelper,
            FarmTimeZoneHelper timeZoneHelper)
            : base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager, curveWaterValueManager, aggrManager, productionHelper, appSettings, timeZoneHelper)
        {
        }
    }
}
