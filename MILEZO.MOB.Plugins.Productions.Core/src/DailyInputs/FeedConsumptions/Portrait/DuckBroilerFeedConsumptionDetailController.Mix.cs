/*
 * Duck broiler version of the feed consumption detail controller. It forwards its dependencies to
 * the base controller in the base's parameter order, and both hooks take the animal total from the
 * overall bird count, exactly as the chicken broiler version does.
 */
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait
{
    public class DuckBroilerFeedConsumptionDetailController : BaseFeedConsumptionDetailController<
        DuckBroilerFeedConsumption,
        DuckBroilerFeedConsumptionManager>
    {
        public DuckBroilerFeedConsumptionDetailController(
            ITaskSchedulerProvider schedulerProvider,
            global::MOB.Common.DB.IDatabaseService dbService,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            DuckBroilerFeedConsumptionManager manager,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            LocationFeedConsumptionDailyAggrManager aggrManager,
            SiloManager siloManager,
            SiloLocationManager siloLocationManager,
            ProductionsHelper productionHelper,
            FarmTimeZoneHelper timeZoneHelper
            ) : base(
            schedulerProvider,
            dbService,
            manager,
            curveFeedManager,
            curveFeedValueManager,
            aggrManager,
            productionHelper,
            appSettings,
            timeZoneHelper,
            siloManager,
            siloLocationManager)
        {

        }

        /// <summary>
        /// Uses the total from BirdCount, which the base sets before calling this hook.
        /// </summary>
        protected override void InitTotalAnimalsCount(FeedConsumptionData<DuckBroilerFeedConsumption> data)
        {
            data.TotalAnimal = data.BirdCount.Total;
        }

        /// <summary>
        /// Sets only TotalAnimal from the day's overall count and leaves the record unchanged, so
        /// list labels use the whole flock.
        /// </summary>
        protected override void HandleGenderRecordList(DailyInputRecordData record, FeedConsumptionData<DuckBroilerFeedConsumption> data, ProductionBirdCountData birdCount)
        {
            data.TotalAnimal = birdCount.Total;
        }
    }
}
