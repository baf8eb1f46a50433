/*
 * Binds the generic water-consumption landscape chart to turkey broiler raw records and their
 * manager, so the actual values charted for this species come from TurkeyBroilerWaterConsumption
 * data.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Landscape
{
    /// <summary>
    /// Adds no behaviour: the chart, its per-day points and the aim minimum and maximum series are
    /// all inherited with TData set to TurkeyBroilerWaterConsumption and the shared curve and
    /// aggregate managers.
    /// </summary>
    public class TurkeyBroilerWaterConsumptionLandscapeController : BaseWaterConsumptionLandscapeController<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// Receives the eleven base dependencies, with the manager typed to
        /// TurkeyBroilerWaterConsumptionManager, and forwards them unchanged and in the same order.
        /// </summary>
        public TurkeyBroilerWaterConsumptionLandscapeController(ITaskSchedulerProvider schedulerProvider,
                                                                      ConnectionManager connectionManager,
                                                                      IDatabaseService dbService,
                                                                      ApplicationSettings appSettings,
                                                                      TurkeyBroilerWaterConsumptionManager manager,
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
