/*
 * Binds the generic feed-consumption landscape controller to the turkey-broiler feed record type
 * and its manager. It adds no behavior of its own. The constructor forwards every injected
 * dependency unchanged to BaseFeedConsumptionLandscapeController. All scheduling, database,
 * curve-feed, daily aggregate and farm time-zone work therefore runs in that base class.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Landscape
{
    public class TurkeyBroilerFeedConsumptionLandscapeController : BaseFeedConsumptionLandscapeController<TurkeyBroilerFeedConsumption,
                    TurkeyBroilerFeedConsumptionManager>
    {
        /// <summary>
        /// Arguments are passed in the exact order the base constructor expects. The manager must
        /// be the same TurkeyBroilerFeedConsumptionManager type given as the second generic
        /// argument.
        /// </summary>
        public TurkeyBroilerFeedConsumptionLandscapeController(
            global::MOB.Common.TaskAction.ITaskSchedulerProvider schedulerProvider,
           ConnectionManager connectionManager,
           global::MOB.Common.DB.IDatabaseService dbService,
           ApplicationSettings appSettings,
           TurkeyBroilerFeedConsumptionManager manager,
           CurveFeedManager curveFeedManager,
           CurveFeedValueManager curveFeedValueManager,
           LocationFeedConsumptionDailyAggrManager aggrManager,
           FarmTimeZoneHelper timezoneHelper,
           ProductionsHelper productionHelper)
           : base(schedulerProvider, connectionManager, dbService, appSettings, manager, curveFeedManager, curveFeedValueManager, aggrManager, timezoneHelper, productionHelper)
        {

        }
    }
}
