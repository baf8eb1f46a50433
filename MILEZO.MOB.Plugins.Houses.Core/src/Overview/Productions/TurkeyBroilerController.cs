/*
 * Builds the turkey broiler house views. These are a portrait card with a batch-day subtitle,
 * total and weekly feed-conversion (FCR) bar graphs and water-to-feed ratio (WFR) graphs, plus a
 * per-period summary of dead birds, weight, feed, water, humidity and temperature. GetDataAsync
 * reads the production state first, and empty or errored houses get blank graphs. Otherwise one
 * set of daily data, from move-in age to today, feeds both UpdateFcrResult and UpdateWfrResult.
 * The FCR helpers split each day's readings into an as-hatched list and a gendered list around the
 * root move before handing them to FcrCalculation, while GetDailyBatchData prefers raw readings in
 * the tick range and falls back to daily aggregates.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Fcr;
using MILEZO.Shared.Production.Pef;
using MOB.Common.DB;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Productions
{
    /// <summary>
    /// Turkey broiler variant of BaseProductionController; it relies on inherited members for the
    /// feed curve managers and the DEBUG switch.
    /// </summary>
    public class TurkeyBroilerController : BaseProductionController
    {
        #region Fields

        /// <summary>
        /// Floor for the FCR graph's axis maximum: GetFcrGraph widens the axis only when the actual
        /// or aim value exceeds 4.
        /// </summary>
        private const int NORMAL_FCR_MAX = 4;
        /// <summary>
        /// Axis ceiling handed to every WFR graph builder, including the blank graphs of empty or
        /// errored houses.
        /// </summary>
        private const int NORMAL_WFR_MAX = 3;

        /// <summary>
        /// Passed through to SetWfr when the WFR values are stored on the result.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly ProductionsHelper mProductionHelper;
        /// <summary>
        /// Managers for the production's own raw records: moves (for the root move weight), dead
        /// birds, weights, feed and water.
        /// </summary>
        private readonly TurkeyBroilerMoveManager mMoveManager;
        private readonly TurkeyBroilerDeadBirdManager mDeadBirdManager;
        private readonly TurkeyBroilerWeightManager mWeightManager;
        private readonly TurkeyBroilerFeedConsumptionManager mFeedConsumptionManager;
        private readonly TurkeyBroilerWaterConsumptionManager mWaterConsumptionManager;

        /// <summary>
        /// Location-level raw sensor managers and their daily aggregate counterparts;
        /// GetDailyBatchData queries the raw ones first and uses the aggregates only when no raw
        /// rows exist in the range.
        /// </summary>
        private readonly LocationHumidityManager mHumidityManager;
        private readonly LocationTemperatureManager mTemperatureManager;
        private readonly LocationFeedConsumptionDailyAggrManager mFeedAggrManager;
        private readonly LocationHumidityDailyAggrManager mHumidityAggrManager;
        private readonly LocationTemperatureDailyAggrManager mTemperatureAggrManager;
        private readonly LocationWaterConsumptionDailyAggrManager mWaterAggrManager;
        private readonly LocationWeightDailyAggrManager mWeightAggrManager;
        /// <summary>
        /// Gives the start of the day for a tick, used both for today's batch day and for matching
        /// daily aggregate rows.
        /// </summary>
        private readonly FarmTimeZoneHelper mTimezoneHelper;

        #endregion

        /// <summary>
        /// The curve managers, location manager and database service go to the base class; every
        /// other dependency is kept in a field here.
        /// </summary>
        public TurkeyBroilerController(global::MOB.Common.DB.IDatabaseService dbService,
                                       CurveFeedManager curveFeedManager,
                                       CurveFeedValueManager curveFeedValueManager,
                                       CurveWaterValueManager curveWaterValueManager,
                                       ApplicationSettings appSettings,
                                       ProductionsHelper productionHelper,
                                       TurkeyBroilerMoveManager moveManager,
                                       TurkeyBroilerDeadBirdManager deadBirdManager,
                                       TurkeyBroilerWeightManager weightManager,
                                       TurkeyBroilerFeedConsumptionManager feedConsumptionManager,
                                       TurkeyBroilerWaterConsumptionManager waterConsumptionManager,
                                       LocationHumidityManager humidityManager,
                                       LocationTemperatureManager temperatureManager,
                                       LocationManager locationManager,
                                       FarmTimeZoneHelper timezoneHelper,
                                       LocationFeedConsumptionDailyAggrManager feedAggrManager,
                                       LocationHumidityDailyAggrManager humidityAggrManager,
                                       LocationTemperatureDailyAggrManager temperatureAggrManager,
                                       LocationWaterConsumptionDailyAggrManager waterAggrManager,
                                       LocationWeightDailyAggrManager weightAggrManager) : base(curveFeedManager, curveFeedValueManager, curveWaterValueManager, locationManager, dbService)
        {
            mAppSettings = appSettings;
            mProductionHelper = productionHelper;
            mMoveManager = moveManager;
            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mFeedConsumptionManager = feedConsumptionManager;
            mWaterConsumptionManager = waterConsumptionManager;
            mHumidityManager = humidityManager;
            mTemperatureManager = temperatureManager;
            mTimezoneHelper = timezoneHelper;
            mFeedAggrManager = feedAggrManager;
            mHumidityAggrManager = humidityAggrManager;
            mTemperatureAggrManager = temperatureAggrManager;
            mWaterAggrManager = waterAggrManager;
            mWeightAggrManager = weightAggrManager;
        }

        /// <summary>
        /// Runs synchronously and returns the finished portrait; ct is checked between the
        /// database-heavy stages so a cancelled request throws before the next one starts.
        /// </summary>
        public override HousesPortraitDataBase GetDataAsync(DatabaseUnitOfWork readableDb, Location location, CancellationToken ct)
        {
            // One UTC timestamp is taken so the production lookup and today's batch day refer to
            // the same instant.
            var tick = System.DateTime.UtcNow;
            var prodData = mProductionHelper.GetLocationProductionData(readableDb, location.Id, tick.Ticks);
            var result = new HousesPortraitDataTurkeyBroiler()
            {
				IsBFNIntegrated = IsBFNIntegrated(location.Id),
                LocationId = location.Id,
                LocationName = location.Name,
                ProductionType = location.ProductionType.Value,
            };

            // Both empty houses and productions in error return early with blank graphs; only the
            // subtitle differs.
            result.IsEmptyHouse = prodData.State == ProductionState.Empty || prodData.State == ProductionState.Error;
            if (prodData.State == ProductionState.Empty)
            {
                // BFN-integrated houses get the plain empty subtitle; others get the variant
                // inviting the user to tap and move birds in.
                result.Subtitle = IsBFNIntegrated(location.Id) ?                
                    HousesStrings.Houses_HouseIsEmpty : HousesStrings.Houses_HouseIsEmpty_TapToMoveIn;
                result.TotalFcrGraph = GetFcrGraph(string.Empty, null, null);
                result.WeekFcrGraph = GetFcrGraph(string.Empty, null, null);
                // An empty WFR list with batch day -1 stores no current ratio, and the history
                // graph gets day range 0 to 0 with no curve profile.
                result.SetWfr(mAppSettings, new List<Shared.Production.Wfr.WfrData>(), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
				result.WfrHistoryGraph = GetWfrHistoryGraph(new List<Shared.Production.Wfr.WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }
            else if (prodData.State == ProductionState.Error)
            {
                // A dash subtitle marks the error state; the blank graphs below match the empty
                // branch.
                result.Subtitle = "-";
                result.TotalFcrGraph = GetFcrGraph(string.Empty, null, null);
                result.WeekFcrGraph = GetFcrGraph(string.Empty, null, null);
                result.SetWfr(mAppSettings, new List<Shared.Production.Wfr.WfrData>(), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
				result.WfrHistoryGraph = GetWfrHistoryGraph(new List<Shared.Production.Wfr.WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }

            // Working from the start of the current day keeps the batch day the same for every
            // request made during that day.
            var today = mTimezoneHelper.GetUtcStartOfDay(tick.Ticks);
            var todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, today.Ticks);
            ct.ThrowIfCancellationRequested();

			// Weights, feed and water are fetched once, from move-in age through today, and both
			// the FCR and WFR updates read their daily values only from this object.
			var dailyDatas = mProductionHelper.GetDailyDatas(readableDb, ProductionDailyDataType.Weights | ProductionDailyDataType.FeedConsumptions | ProductionDailyDataType.WaterConsumptions, prodData, prodData.MoveInAge, todayBatchDay, ct);
			result.Subtitle = string.Format(HousesStrings.Houses_BatchDay, todayBatchDay);
            ct.ThrowIfCancellationRequested();

            // FCR and WFR write separate properties of result, so their order only decides which
            // work a cancellation skips.
            UpdateFcrResult(result, readableDb, location, prodData, todayBatchDay, dailyDatas);
            ct.ThrowIfCancellationRequested();

            UpdateWfrResult(result, prodData, todayBatchDay, dailyDatas);
            return result;
        }

        /// <summary>
        /// Builds the total and weekly bar graphs. The week title is clamped to move-in age: with
        /// today at day 10 and move-in age 5, day 3 becomes 5 and the title reads 5 to 9, since the
        /// weekly lists stop before today.
        /// </summary>
        private void UpdateFcrResult(HousesPortraitDataTurkeyBroiler result, DatabaseUnitOfWork readableDb, Location location, ProductionData prodData, int todayBatchDay, ProductionDailyDatas dailyDatas)
        {
            var totalFcr = GetTotalFcrAndError(result, readableDb, location, prodData, dailyDatas, todayBatchDay);
            // isTotal true selects the cumulative goal from the feed curve; the weekly goal below
            // passes false.
            var aimTotalFcr = GetAimFcr(readableDb, location, prodData, todayBatchDay, true);
            result.TotalFcrGraph = GetFcrGraph(string.Format(HousesStrings.Houses_TotalFcrChartTitile, prodData.MoveInAge, todayBatchDay), totalFcr, aimTotalFcr);
            var previousWeekBatchDay = todayBatchDay - 7;
            var yesterdayBatchDay = todayBatchDay - 1;
            previousWeekBatchDay = previousWeekBatchDay < prodData.MoveInAge ? prodData.MoveInAge : previousWeekBatchDay;
            yesterdayBatchDay = yesterdayBatchDay < prodData.MoveInAge ? prodData.MoveInAge : yesterdayBatchDay;
            var weekFcr = GetWeekFcr(result, readableDb, location, prodData, dailyDatas, todayBatchDay);
            var aimWeekFcr = GetAimFcr(readableDb, location, prodData, todayBatchDay, false);
            result.WeekFcrGraph = GetFcrGraph(string.Format(HousesStrings.Houses_WeekFcrChartTitile, previousWeekBatchDay, yesterdayBatchDay), weekFcr, aimWeekFcr);
		}

        /// <summary>
        /// Turns the daily data into WFR entries and stores them with SetWfr. It then draws the
        /// current ratio from result.WaterFeedRatioProperty, read after SetWfr, and the history
        /// from the same entries against the production's curve profile and root gender.
        /// </summary>
        private void UpdateWfrResult(HousesPortraitDataTurkeyBroiler result, ProductionData prodData, int todayBatchDay, ProductionDailyDatas dailyDatas)
        {
            var wfrInfos = GetWfrInfos(prodData, dailyDatas, todayBatchDay);
            result.SetWfr(mAppSettings, wfrInfos, todayBatchDay);
            result.WfrGraph = GetWfrGraph(result.WaterFeedRatioProperty, NORMAL_WFR_MAX);
            result.WfrHistoryGraph = GetWfrHistoryGraph(wfrInfos, prodData.MoveInAge, todayBatchDay,
                                                        prodData.CurveProfileId, prodData.RootGender, NORMAL_WFR_MAX);
        }

        /// <summary>
        /// Collects per-day feed per bird and weight for the cumulative FCR, walking moves in
        /// start-day order and each move's days up to targetBatchDay inclusive. As-hatched days go
        /// to the first list and later days to the gendered second list. Also sets IsTotalFcrError,
        /// and returns null when FcrCalculation throws.
        /// </summary>
        private decimal? GetTotalFcrAndError(HousesPortraitDataTurkeyBroiler result, DatabaseUnitOfWork readableDb, Location location, ProductionData prodData, ProductionDailyDatas productionDailyDatas, int targetBatchDay)
        {
            var firstPartFcr = new List<FcrRequestArg>(); // As Hatched
            var secondPartFcr = new List<FcrRequestArg>(); // For Each Gender

            // The window runs from move-in age to the target day, both inclusive.
            var left = prodData.MoveInAge;
            var right = targetBatchDay;

			// Sorting by start and end day keeps both lists in batch-day order even when moves
			// come back unordered.
			foreach (var moveInfo in productionDailyDatas.MoveInfos.MoveInfos.OrderBy(x => x.FromBatchDay).ThenBy(x => x.ToBatchDay))
			{
				// A move that starts before move-in age contributes nothing, because left <=
				// batchDay fails on its first day and the loop never starts. Otherwise the loop
				// stops at the move's end or at the target day, whichever comes first.
				for (var batchDay = moveInfo.FromBatchDay; (left <= batchDay) && (moveInfo.FromBatchDay <= batchDay && batchDay <= moveInfo.ToBatchDay && batchDay <= right); batchDay++)
				{
					// Daily values are looked up by the move's location, so each day reads the
					// house the birds were in at that time.
					var dailyDate = productionDailyDatas.Datas[moveInfo.LocationId];
					var arg = new FcrRequestArg();
					arg.BatchDay = batchDay;
					// A day is as-hatched only when its move starts exactly at move-in age and
					// either the batch never moved (root day equals move-in age) or the day is not
					// after the root day. For move-in age 1 and root day 20, days 1 to 19 of a
					// move from day 1 go to the first list, while every day of a move starting on
					// day 20 goes to the gendered list.
					if ((prodData.RootBatchDay == prodData.MoveInAge || batchDay <= prodData.RootBatchDay) && moveInfo.FromBatchDay - prodData.MoveInAge == 0)
					{
						// If the first move also ends on the root day, that shared day is skipped
						// here and counted only by the move that starts on it.
						if (batchDay != prodData.MoveInAge && batchDay == prodData.RootBatchDay)
						{
							// NOTE: moveInfo.FromBatchDay - prodData.MoveInAge == 0 : set 在前面, set 在老家滿日齡 ex: z區5555 -> z區1111 -> z區2222
							continue;
						}
						// As-hatched days use the totals for both genders together.
						arg.FeedConsumption = dailyDate[batchDay].FeedConsumptionPerBird.Total;
						arg.Weight = dailyDate[batchDay].Weights.Total;
						firstPartFcr.Add(arg);
					}
					else
					{
						// Gendered days follow the root gender; any gender other than Male reads
						// the female columns.
						arg.FeedConsumption = prodData.RootGender == Gender.Male ? dailyDate[batchDay].FeedConsumptionPerBird.Male : dailyDate[batchDay].FeedConsumptionPerBird.Female;
						arg.Weight = prodData.RootGender == Gender.Male ? dailyDate[batchDay].Weights.Male : dailyDate[batchDay].Weights.Female;
						secondPartFcr.Add(arg);
					}
				}
			}

			// Days since the root move, e.g. target 30 and root day 20 give 10.
			var daysInHouse = targetBatchDay - prodData.RootBatchDay;
            // Any root activity other than a move-in counts as a move, and only then is the move
            // weight fetched; it stays null if the move record is missing.
            var activityType = prodData.RootActivityType == "turkey/moveins" ? ActivityType.MoveIn : ActivityType.Move;
            decimal? weight = activityType == ActivityType.Move ? mMoveManager.GetData(readableDb, prodData.RootActivityId)?.MoveWeight : null;

            decimal? result_fcr = null;
            try
            {
                // Dumps every input when the base DEBUG switch is on.
                if (BaseProductionController.DEBUG)
                {
					D.LogD("{0}", location.Name);
					D.LogD("Before move daily value");
                    foreach (var data in firstPartFcr)
                    {
                        D.LogD("{0}", data);
                    }
					D.LogD("After move daily value");
                    foreach (var data in secondPartFcr)
                    {
                        D.LogD("{0}", data);
                    }
					D.LogD("Gender: {0}", prodData.RootGender);
					D.LogD("Weight: {0}", weight);
					D.LogD("ActivityType: {0}", activityType);
					D.LogD("Move in age: {0}", prodData.MoveInAge);
					D.LogD("Target BatchDay: {0}", targetBatchDay);
					D.LogD("Days in house: {0}", daysInHouse);
                }

                // If GetTotalFcr throws, result_fcr stays null and GetFcrGraph draws the actual
                // bar at 0; a throw in the error check keeps the computed value but leaves
                // IsTotalFcrError unchanged.
                result_fcr = FcrCalculation.GetTotalFcr(firstPartFcr, secondPartFcr, prodData.MoveInAge, targetBatchDay,
                                                        prodData.RootGender, daysInHouse, weight, activityType);
				result.IsTotalFcrError = FcrCalculation.GetTotalFcrError(firstPartFcr, secondPartFcr, prodData.RootGender, targetBatchDay, daysInHouse);
				D.LogD("Total FCR Result: {0} {1}", location.Name, result_fcr);
            }
            catch (System.Exception e)
            {
                // Failures are logged and passed to Debugger.Break, then the method returns
                // whatever was computed so the portrait still renders.
                D.LogD(e.ToString());
                Debugger.Break();
            }

            return result_fcr;
        }

        /// <summary>
        /// Same split as the total FCR, but driven by the moves active on each day, with today
        /// excluded. The split rule is simpler: days before the root day are as-hatched and the
        /// root day onward is gendered, with no check on where the move started. Also sets
        /// IsWeekFcrError.
        /// </summary>
        private decimal? GetWeekFcr(HousesPortraitDataTurkeyBroiler result, DatabaseUnitOfWork readableDb, Location location, ProductionData prodData, ProductionDailyDatas productionDailyDatas, int targetBatchDay)
        {
            var firstPartFcr = new List<FcrRequestArg>(); // As Hatched
            var secondPartFcr = new List<FcrRequestArg>(); // For Each Gender

            var left = prodData.MoveInAge;
            var right = targetBatchDay;

			// The outer loop and the inner loop share batchDay, so days consumed by the inner loop
			// are skipped by the outer one; after an inner run batchDay steps back one so the
			// outer increment lands on the first day not yet processed.
			for (var batchDay = prodData.MoveInAge; batchDay <= targetBatchDay; batchDay++)
			{
				var startBatchDay = batchDay;
				// Moves covering this day are found once; each later move in the order continues
				// from wherever the previous one advanced batchDay.
				var moveInfos = productionDailyDatas.MoveInfos.FindMoveInfo(batchDay).OrderBy(x => x.FromBatchDay).ThenBy(x => x.ToBatchDay);
				foreach (var moveInfo in moveInfos)
				{
					// The strict batchDay < right leaves out today, so the weekly lists end at
					// yesterday.
					for (; left <= batchDay && (moveInfo.FromBatchDay <= batchDay && batchDay <= moveInfo.ToBatchDay && batchDay < right); batchDay++)
					{
						var dailyDate = productionDailyDatas.Datas[moveInfo.LocationId];
						var arg = new FcrRequestArg();
						arg.BatchDay = batchDay;
						// For root day 20 and move-in age 1, day 19 is as-hatched and day 20 is
						// gendered.
						if (prodData.RootBatchDay == prodData.MoveInAge || batchDay < prodData.RootBatchDay)
						{
							arg.FeedConsumption = dailyDate[batchDay].FeedConsumptionPerBird.Total;
							arg.Weight = dailyDate[batchDay].Weights.Total;
							firstPartFcr.Add(arg);
						}
						else
						{
							arg.FeedConsumption = prodData.RootGender == Gender.Male ? dailyDate[batchDay].FeedConsumptionPerBird.Male : dailyDate[batchDay].FeedConsumptionPerBird.Female;
							arg.Weight = prodData.RootGender == Gender.Male ? dailyDate[batchDay].Weights.Male : dailyDate[batchDay].Weights.Female;
							secondPartFcr.Add(arg);
						}
					}
				}
				// Steps back only when the inner loop consumed days; if no move covered the day,
				// batchDay is left alone and the outer loop moves on.
				if (batchDay > startBatchDay)
				{
					batchDay--;
				}
			}

            // Unlike the total, the move weight here is fetched only when the root activity is
            // exactly "turkey/moves".
            decimal? weight = prodData.RootActivityType != "turkey/moves" ? null : mMoveManager.GetData(readableDb, prodData.RootActivityId)?.MoveWeight;
            var daysInHouse = targetBatchDay - prodData.RootBatchDay;
            var activityType = prodData.RootActivityType == "turkey/moveins" ? ActivityType.MoveIn : ActivityType.Move;
            decimal? result_fcr = null;
            try
            {
                if (BaseProductionController.DEBUG)
                {
					D.LogD("{0}", location.Name);
					D.LogD("As hatched daily value");
                    foreach (var data in firstPartFcr)
                    {
                        D.LogD("{0}", data);
                    }
					D.LogD("Gendered daily value");
                    foreach (var data in secondPartFcr)
                    {
                        D.LogD("{0}", data);
                    }
					D.LogD("Gender: {0}", prodData.RootGender);
					D.LogD("Weight: {0}", weight);
					D.LogD("BatchDay: {0}", targetBatchDay);
					D.LogD("Days in house: {0}", daysInHouse);
					D.LogD("ActivityType: {0}", activityType);					
                }

                // As in the total FCR, a throw here leaves the weekly value null, and the graph
                // then draws its bar at 0.
                result_fcr = FcrCalculation.GetWeeklyFcr(firstPartFcr, secondPartFcr, targetBatchDay, prodData.RootGender, daysInHouse, weight, activityType);
				result.IsWeekFcrError = FcrCalculation.GetWeeklyFcrError(firstPartFcr, secondPartFcr, prodData.RootGender, daysInHouse, targetBatchDay);
				D.LogD("{0}: {1}", location.Name, result_fcr);
            }
            catch (System.Exception e)
            {
                D.LogD(e.ToString());
                Debugger.Break();
            }

            return result_fcr;
        }

        /// <summary>
        /// Target FCR from the feed curve of the production's profile and root gender; returns null
        /// when no curve exists or the calculation throws.
        /// </summary>
        private decimal? GetAimFcr(DatabaseUnitOfWork readableDb, Location location, ProductionData prodData, int batchDay, bool isTotal)
        {
            decimal? result = null;

            // Only the first feed curve for the profile and gender is used.
            var curveFeed = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId, prodData.RootGender).FirstOrDefault();
            if (curveFeed == null) return result;

            // Each curve day becomes a request with the midpoint of its feed range, e.g. 100 and
            // 120 give 110, plus its target weight, covering move-in age through batchDay in day
            // order.
            var dailyFcr = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, curveFeed.Id, prodData.MoveInAge, batchDay).OrderBy(x => x.Day).ToList().Select(x => new FcrRequestArg
            {
                BatchDay = x.Day,
                FeedConsumption = (x.FeedPerAnimalMin + x.FeedPerAnimalMax) / 2,
                Weight = x.WeightPerAnimal
            }).ToList();

            try
            {
                if (DEBUG)
                {
					D.LogD("{0}", location.Name);
					D.LogD("Daily value");
                    foreach (var data in dailyFcr)
                    {
                        D.LogD("{0}", data);
                    }
					D.LogD("Batch day: {0}", batchDay);
					D.LogD("Move in age: {0}", prodData.MoveInAge);
                }

                // ReferenceFactor is passed to both goal calculations; only the total goal also
                // gets the move-in age as its starting day.
                result = isTotal
                    ? FcrCalculation.GetTotalFcrGoal(dailyFcr, prodData.MoveInAge, batchDay, prodData.ReferenceFactor)
                    : FcrCalculation.GetWeeklyFcrGoal(dailyFcr, batchDay, prodData.ReferenceFactor);
                D.LogD("{0}: {1}", location.Name, result);
            }
            catch (System.Exception e)
            {
                D.LogD(e.ToString());
                Debugger.Break();
            }

            return result;
        }

        #region GetGraph

        /// <summary>
        /// Builds a two-bar graph, aim first and then actual, and draws a null value as 0. The axis
        /// maximum is the largest of 4, the actual and the aim: actual 4.6 with aim 2.8 gives 4.6,
        /// and both null give 4.
        /// </summary>
        private GraphData GetFcrGraph(string chartTitle, decimal? totalFcr, decimal? aimFcr)
        {
            var fcrProperty = new FcrProperty();
            var maxValue = totalFcr.HasValue ? System.Math.Max((double)totalFcr.Value, NORMAL_FCR_MAX) : NORMAL_FCR_MAX;
            maxValue = aimFcr.HasValue ? System.Math.Max((double)aimFcr.Value, maxValue) : maxValue;
            var result = new GraphData
            {
                Title = chartTitle,
                XAxisMinimum = 0,
                XAxisMaximum = maxValue,
                XAxisPrecision = fcrProperty.Metadata.Precision,
            };

            var seriesData = new List<IGraphSeriesData>();
            seriesData.Add(new GraphSeriesData((double)aimFcr.GetValueOrDefault()));
            result.Series.AddRange(new List<GraphSeries>()
                                   {
                                       new GraphSeries(string.Empty, seriesData, BarType.Aim)
                                   });

            seriesData = new List<IGraphSeriesData>();
            seriesData.Add(new GraphSeriesData((double)totalFcr.GetValueOrDefault()));
            result.Series.AddRange(new List<GraphSeries>()
                                   {
                                       new GraphSeries(string.Empty, seriesData, BarType.Actual)
                                   });
            return result;
        }

		#endregion

		/// <summary>
		/// Summarises the batch between startTick and endTick; each metric prefers raw records in
		/// that range and falls back to the daily aggregate row for the day's start.
		/// </summary>
		public override HousesDailyBatchByTime GetDailyBatchData(DatabaseUnitOfWork readableDb, ProductionData prodData, long startTick, long endTick)
        {
            var batchDay = mProductionHelper.GetBatchDayFromTick(prodData, startTick);
            var result = new HousesDailyBatchByTime();
			result.BatchName = prodData.Name;
			// Before move-in age, only BatchName is set.
			if (batchDay >= prodData.MoveInAge)
            {
                result.BatchDay = batchDay;

				// Aggregates are matched on the start of the day that contains startTick.
				var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(startTick);

				var deadBirds = mDeadBirdManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
				var weights = mWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);

				// Any as-hatched dead bird or weight record in the range forces combined figures,
				// even in a split batch.
				bool hasCombinedGender = deadBirds.Any(x => x.Gender == (int)Gender.AsHatched) || weights.Any(x => x.Gender == (int)Gender.AsHatched);

				result.IsGenderBased = mProductionHelper.IsSplitted(prodData, endTick) && !hasCombinedGender;
                // The bird count at the end of the period is the divisor for raw feed and water
                // per bird.
                var birds = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick);

                if (result.IsGenderBased)
                {
                    result.MaleDeadBirds = mProductionHelper.GetTotalDeadBird<TurkeyBroilerDeadBird>(deadBirds, Gender.Male);
                    result.FemaleDeadBirds = mProductionHelper.GetTotalDeadBird<TurkeyBroilerDeadBird>(deadBirds, Gender.Female);
				}
				else
                {
                    result.DeadBirds = mProductionHelper.GetTotalDeadBird<TurkeyBroilerDeadBird>(deadBirds);
                }

				// Weight
				if (weights.Any())
				{
					if (result.IsGenderBased)
					{
						result.MaleWeight = mProductionHelper.GetAverageWeight<TurkeyBroilerWeight>(weights.Where(x => x.Gender == (int)Gender.Male));
						result.FemaleWeight = mProductionHelper.GetAverageWeight<TurkeyBroilerWeight>(weights.Where(x => x.Gender == (int)Gender.Female));
					}
					else
					{
						result.Weight = mProductionHelper.GetAverageWeight<TurkeyBroilerWeight>(weights);
					}
				}
				else if (mWeightAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
				{
					// The aggregate fallback fills only the combined Weight, whatever
					// IsGenderBased is.
					var weight_aggr = mWeightAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
					result.Weight = weight_aggr.Avg;
				}

				if (mFeedConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
				{
                    var feedConsumptions = mFeedConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.FeedConsumption = mProductionHelper.GetTotalFeedConsumptionPerBird<TurkeyBroilerFeedConsumption>(feedConsumptions, birds.Total);
				}
				else if (mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
				{
					var feedConsumptions_aggr = mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
					// Here the aggregate's Sum is stored directly, whereas the raw path above
					// divides by birds.Total.
					result.FeedConsumption = feedConsumptions_aggr.Sum;
				}

				if (mWaterConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
				{
					var waterConsumptions = mWaterConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.WaterConsumption = mProductionHelper.GetTotalWaterConsumptionPerBird<TurkeyBroilerWaterConsumption>(waterConsumptions, birds.Total);
				}
				else if (mWaterAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
				{
					var waterConsumptions_aggr = mWaterAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
					// As with feed, the aggregate Sum is taken as is.
					result.WaterConsumption = waterConsumptions_aggr.Sum;
				}

				if (mHumidityManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
				{
					var humidities = mHumidityManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Humidity = mProductionHelper.GetAverageHumidity(humidities);
				}
				else if (mHumidityAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside).Any())
				{
					// Humidity and temperature aggregates are matched by location, inside sensor
					// placement and a tick span containing the day's start, and the first match is
					// used.
					var humidities_aggr = mHumidityAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside).FirstOrDefault();
					result.Humidity = humidities_aggr.Avg;
				}

				if (mTemperatureManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
				{
					var temperatures = mTemperatureManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Temperature = mProductionHelper.GetAverageTemperature(temperatures);
				}
				else if (mTemperatureAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside).Any())
				{
					// Same matching rule as the humidity aggregate above.
					var temperatures_aggr = mTemperatureAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside).FirstOrDefault();
					result.Temperature = temperatures_aggr.Avg;
				}
			}
            return result;
        }
    }
}
