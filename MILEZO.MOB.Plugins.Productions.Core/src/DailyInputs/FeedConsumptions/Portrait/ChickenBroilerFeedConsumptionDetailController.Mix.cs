/*
 * Chicken broiler version of the feed consumption detail controller. It passes its dependencies to
 * the base controller in the base's parameter order and fills both abstract hooks the same way:
 * the animal total is the overall bird count, with no split by gender.
 */
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait
{
    public class ChickenBroilerFeedConsumptionDetailController : BaseFeedConsumptionDetailController<
        ChickenBroilerFeedConsumption,
        ChickenBroilerFeedConsumptionManager>
    {
        public ChickenBroilerFeedConsumptionDetailController(
            ITaskSchedulerProvider schedulerProvider,
            global::MOB.Common.DB.IDatabaseService dbService,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            ChickenBroilerFeedConsumptionManager manager,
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
        /// Relies on BirdCount being set, as GetAddData and GetEditData do before calling this.
        /// </summary>
        protected override void InitTotalAnimalsCount(FeedConsumptionData<ChickenBroilerFeedConsumption> data)
        {
            data.TotalAnimal = data.BirdCount.Total;
        }

        /// <summary>
        /// Leaves the record untouched and only sets TotalAnimal from the day's overall count, so
        /// each listed entry's per-bird label is based on the whole flock.
        /// </summary>
        protected override void HandleGenderRecordList(DailyInputRecordData record, FeedConsumptionData<ChickenBroilerFeedConsumption> data, ProductionBirdCountData birdCount)
        {
            data.TotalAnimal = birdCount.Total;
        }
    }
}
