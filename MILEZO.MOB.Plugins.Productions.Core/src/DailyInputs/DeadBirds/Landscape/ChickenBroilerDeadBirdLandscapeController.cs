/*
 * Gives chicken broiler dead-bird records the base landscape graph unchanged, so the graph shows
 * one actual line and the aim line.
 */
using MOB.Common.TaskAction;
using MILEZO.MOB.Core.Connection;
using MOB.Common.DB;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Landscape;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Landscape
{
    public class ChickenBroilerDeadBirdLandscapeController : BaseDeadBirdLandscapeController<ChickenBroilerDeadBird, ChickenBroilerDeadBirdManager>
    {
        /// <summary>
        /// Every dependency is handed to the base constructor unchanged; the base keeps the
        /// managers and helpers, and passes the scheduler provider and connection manager further
        /// up.
        /// </summary>
        public ChickenBroilerDeadBirdLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager, IDatabaseService dbService,
            ChickenBroilerDeadBirdManager deadBirdManager, ProductionsHelper productionHelper, FarmTimeZoneHelper timezoneHelper, CurveLiveabilityManager curveLiveabilityManager)
            : base(schedulerProvider, connectionManager, dbService, deadBirdManager, productionHelper, timezoneHelper, curveLiveabilityManager)
        {
        }
    }
}
