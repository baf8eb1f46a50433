/*
 * Binds the generic water-consumption landscape chart to chicken broiler raw records and their
 * manager, so the actual values on the chart for this species come from
 * ChickenBroilerWaterConsumption data.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Landscape
{
    /// <summary>
    /// Adds no behaviour: GetData, the per-day series building and the point builders all come from
    /// the base class with TData set to ChickenBroilerWaterConsumption; the curve and aggregate
    /// managers are the same non-generic types the other species use.
    /// </summary>
    public class ChickenBroilerWaterConsumptionLandscapeController : BaseWaterConsumptionLandscapeController<ChickenBroilerWaterConsumption, ChickenBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// Takes the same eleven dependencies as the base constructor, with only the manager typed
        /// to ChickenBroilerWaterConsumptionManager, and passes them through in the same order.
        /// </summary>
        public ChickenBroilerWaterConsumptionLandscapeController(ITaskSchedulerProvider schedulerProvider,
                                                                      ConnectionManager connectionManager,
                                                                      IDatabaseService dbService,
                                                                      ApplicationSettings appSettings,
                                                                      ChickenBroilerWaterConsumptionManager manager,
                                                                      CurveWaterValueManager curveWaterValueManager,
                                                                      CurveFeedManager curveFeedManager,
                                                                      CurveFeedValueManager curveFeedValueManager,
                                                                      LocationWaterConsumptionDailyAggrManager aggrManager,
                                                                      FarmTimeZoneHelper timeZoneHelper,
                                                                      ProductionsHelper productionHelper)
            : base(schedulerProvider, connectionManager, dbService, appSettings, manager, curveWaterValueManager, curveFeedManager, curveFeedValueManager, aggrManager, timeZoneHelper, productionHelper)
        {
        }
    }
}
