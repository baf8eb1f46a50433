/*
 * Binds the generic water-consumption landscape chart to duck broiler raw records and their
 * manager, so the actual values charted for this species come from DuckBroilerWaterConsumption
 * data.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Landscape
{
    /// <summary>
    /// Adds no behaviour of its own: chart building, point creation and series styling are all
    /// inherited, with TData set to DuckBroilerWaterConsumption and the shared curve and aggregate
    /// managers.
    /// </summary>
    public class DuckBroilerWaterConsumptionLandscapeController : BaseWaterConsumptionLandscapeController<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// Receives the eleven base dependencies, with the manager typed to
        /// DuckBroilerWaterConsumptionManager, and forwards them unchanged and in order.
        /// </summary>
        public DuckBroilerWaterConsumptionLandscapeController(ITaskSchedulerProvider schedulerProvider,
                                                              ConnectionManager connectionManager,
                                                              IDatabaseService dbService,
                                                              ApplicationSettings appSettings,
                                                              DuckBroilerWaterConsumptionManager manager,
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
