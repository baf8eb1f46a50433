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

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait
{
    /// <summary>
    /// Detail controller for duck broiler water consumption.
    /// </summary>
    public class DuckBroilerWaterConsumptionDetailController
            : BaseWaterConsumptionDetailController<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionManager>
    {
        /// <summary>
        /// Create a new instance of <see cref="DuckBroilerWaterConsumptionDetailController"/>.
        /// </summary>
        public DuckBroilerWaterConsumptionDetailController(ITaskSchedulerProvider schedulerProvider
                    , IDatabaseService dbService
                    , ApplicationSettings appSettings
                    , DuckBroilerWaterConsumptionManager manager
                    , CurveFeedManager curveFeedManager
                    , CurveFeedValueManager curveFeedValueManager
                    , CurveWaterValueManager curveWaterValueManager
                    , LocationWaterConsumptionDailyAggrManager aggrManager
                    , ProductionsHelper productionHelper
                    , FarmTimeZoneHelper timeZoneHelper)
                    : base(schedulerProvider, dbService, manager, curveFeedManager, curveFeedValueManager,
                           curveWaterValueManager, aggrManager, productionHelper, appSettings, timeZoneHelper)
        {
        }
    }
}
