/*
 * Builds the duck broiler data for one house card in the houses overview, and the batch summary
 * for a single time range. GetDataAsync reads the location's production state and returns
 * zero-valued placeholder graphs for empty or errored houses. Otherwise it loads daily dead-bird,
 * weight, feed and water data from the move-in age to today's batch day, and UpdatePefResult and
 * UpdateWfrResult turn that data into PEF, FCR and WFR values and graphs on the result.
 * GetPefDataAndError splits each day of the production's location history into as-hatched and
 * gendered FCR inputs plus PEF inputs before calling the shared calculators. GetDailyBatchData
 * fills one day's figures from raw readings in the tick range, or from the location's daily
 * aggregates when no raw rows exist.
 */
#region

using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Fcr;
using MILEZO.Shared.Production.Pef;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Production.Wfr;
using MOB.Common.DB;
using MOB.Common.Util;

#endregion


namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Productions
{
    /// <summary>
    /// Supplies the duck broiler card and daily batch data. Curve, location and database managers
    /// go to the base class, while the raw, aggregate, move and timezone managers are kept here for
    /// the queries in this class.
    /// </summary>
    public class DuckBroilerController : BaseProductionController
    {
        #region Constants

        /// <summary>
        /// Default upper bounds for the graph axes. A larger actual value widens the axis rather
        /// than being clipped; see GetPefGraph and GetFcrGraph.
        /// </summary>
        private const int NORMAL_PEF_MAX = 800;
        private const int NORMAL_FCR_MAX = 4;
        private const int NORMAL_WFR_MAX = 3;

        #endregion

        #region Private Fields

        private readonly ApplicationSettings mAppSettings;

        private readonly ProductionsHelper mProductionHelper;

        /// <summary>
        /// Raw per-production inputs, queried by location and exact tick range in
        /// GetDailyBatchData.
        /// </summary>
        private readonly DuckBroilerDeadBirdManager mDeadBirdManager;
        private readonly DuckBroilerWeightManager mWeightManager;
        private readonly DuckBroilerFeedConsumptionManager mFeedConsumptionManager;
        private readonly DuckBroilerWaterConsumptionManager mWaterConsumptionManager;

        private readonly LocationHumidityManager mHumidityManager;
        private readonly LocationTemperatureManager mTemperatureManager;
        private readonly DuckBroilerMoveManager mMoveManager;

        /// <summary>
        /// Daily aggregated location inputs, read in GetDailyBatchData only when no raw rows exist
        /// in the requested range.
        /// </summary>
        private readonly LocationFeedConsumptionDailyAggrManager mFeedAggrManager;
        private readonly LocationHumidityDailyAggrManager mHumidityAggrManager;
        private readonly LocationTemperatureDailyAggrManager mTemperatureAggrManager;
        private readonly LocationWaterConsumptionDailyAggrManager mWaterAggrManager;
        private readonly LocationWeightDailyAggrManager mWeightAggrManager;

        /// <summary>
        /// Supplies the start-of-day ticks that anchor batch days, PEF windows and aggregate
        /// lookups.
        /// </summary>
        private readonly FarmTimeZoneHelper mTimezoneHelper;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the dependencies; nothing is queried until GetDataAsync or GetDailyBatchData
        /// runs.
        /// </summary>
        public DuckBroilerController(
            IDatabaseService dbService,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            CurveWaterValueManager curveWaterValueManager,
            ApplicationSettings appSettings,
            ProductionsHelper productionHelper,
            DuckBroilerDeadBirdManager deadBirdManager,
            DuckBroilerWeightManager weightManager,
            DuckBroilerFeedConsumptionManager feedConsumptionManager,
            DuckBroilerWaterConsumptionManager waterConsumptionManager,
            LocationHumidityManager humidityManager,
            LocationTemperatureManager temperatureManager,
            LocationManager locationManager,
            DuckBroilerMoveManager moveManager,
            FarmTimeZoneHelper timezoneHelper,
            LocationFeedConsumptionDailyAggrManager feedAggrManager,
            LocationHumidityDailyAggrManager humidityAggrManager,
            LocationTemperatureDailyAggrManager temperatureAggrManager,
            LocationWaterConsumptionDailyAggrManager waterAggrManager,
            LocationWeightDailyAggrManager weightAggrManager)
            : base(
                curveFeedManager,
                curveFeedValueManager,
                curveWaterValueManager,
                locationManager,
                dbService)
        {
            mAppSettings = appSettings;
            mProductionHelper = productionHelper;

            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mFeedConsumptionManager = feedConsumptionManager;
            mWaterConsumptionManager = waterConsumptionManager;
            mHumidityManager = humidityManager;
            mTemperatureManager = temperatureManager;
            mMoveManager = moveManager;
            mTimezoneHelper = timezoneHelper;

            mFeedAggrManager = feedAggrManager;
            mHumidityAggrManager = humidityAggrManager;
            mTemperatureAggrManager = temperatureAggrManager;
            mWaterAggrManager = waterAggrManager;
            mWeightAggrManager = weightAggrManager;
        }

        #endregion

        #region DataUpdate

        /// <summary>
        /// Captures the current UTC time once, so the production lookup, the start of day and the
        /// batch day all refer to the same instant. Cancellation is checked between the expensive
        /// steps and surfaces as OperationCanceledException.
        /// </summary>
        public override HousesPortraitDataBase GetDataAsync(
            DatabaseUnitOfWork readableDb,
            Location location,
            CancellationToken ct)
        {
            var currentUtcDateTime = DateTime.UtcNow;

            var prodData = mProductionHelper.GetLocationProductionData(
                readableDb,
                location.Id,
                currentUtcDateTime.Ticks);

            // IsEmptyHouse is true for both the Empty and the Error state, so the card treats an
            // errored production like an empty house.
            var result = new HousesPortraitDataDuckBroiler
            {
                IsBFNIntegrated = IsBFNIntegrated(location.Id),
                LocationId = location.Id,
                LocationName = location.Name,
                ProductionType = location.ProductionType.Value,
                IsEmptyHouse = prodData.State == ProductionState.Empty || prodData.State == ProductionState.Error
            };

            // Empty houses and productions in error get zero-valued graphs and an empty WFR list with batch
            // day -1. This way the card still renders without querying daily data.
            if (prodData.State == ProductionState.Empty)
            {
                // The subtitle differs only on integration: an integrated location gets the plain
                // empty text, and any other location gets the text that invites a tap to move in.
                result.Subtitle = IsBFNIntegrated(location.Id)
                    ? HousesStrings.Houses_HouseIsEmpty
                    : HousesStrings.Houses_HouseIsEmpty_TapToMoveIn;

                result.TotalPefGraph = GetPefGraph(
                    string.Empty,
                    null,
                    NORMAL_PEF_MAX);

                result.TotalFcrGraph = GetFcrGraph(
                    string.Empty,
                    null,
                    NORMAL_FCR_MAX);

                // An empty list with batch day -1 gives SetWfr nothing to show. Both WFR graphs
                // are then built from a default property and an empty history.
                result.SetWfr(mAppSettings, new List<WfrData>(0), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
                result.WfrHistoryGraph = GetWfrHistoryGraph(new List<WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }
            // Uses the same placeholders as the empty case, but with "-" as the subtitle.
            if (prodData.State == ProductionState.Error)
            {
                result.Subtitle = "-";

                result.TotalPefGraph = GetPefGraph(
                    string.Empty,
                    null,
                    NORMAL_PEF_MAX);

                result.TotalFcrGraph = GetFcrGraph(
                    string.Empty,
                    null,
                    NORMAL_FCR_MAX);

                result.SetWfr(mAppSettings, new List<WfrData>(0), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
                result.WfrHistoryGraph = GetWfrHistoryGraph(new List<WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }

            // Today's batch day is counted from the start of the current day rather than the
            // current instant, so it stays the same through the whole day.
            var todayStartOfDay = mTimezoneHelper.GetUtcStartOfDay(currentUtcDateTime.Ticks);
            var todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, todayStartOfDay.Ticks);

            // The daily data fetched next covers batch days from the move-in age through
            // todayBatchDay, for each location the production has been in. Both the PEF and the
            // WFR steps read from it.
            ct.ThrowIfCancellationRequested();

            // Get Daily Data
            // Current BatchDay will be calculated using Current Time based on Timezone
            var productionDailyDatas = mProductionHelper.GetDailyDatas(
                readableDb,
                ProductionDailyDataType.Deadbirds
                | ProductionDailyDataType.Weights
                | ProductionDailyDataType.FeedConsumptions
                | ProductionDailyDataType.WaterConsumptions,
                prodData,
                prodData.MoveInAge,
                todayBatchDay,
                ct);

            // Shows the current batch day, e.g. batch day 23.
            result.Subtitle = string.Format(HousesStrings.Houses_BatchDay, todayBatchDay);

            ct.ThrowIfCancellationRequested();
            // PEF runs before WFR; both steps only read productionDailyDatas and write separate
            // parts of the result.
            UpdatePefResult(
                result,
                readableDb,
                location,
                prodData,
                productionDailyDatas,
                todayBatchDay,
                todayStartOfDay);

            ct.ThrowIfCancellationRequested();
            UpdateWfrResult(
                result,
                prodData,
                productionDailyDatas,
                todayBatchDay);

            return result;
        }

        #endregion

        #region Pef

        /// <summary>
        /// Computes PEF and FCR, which sets the FCR error flag through GetPefDataAndError. It then
        /// sets the PEF display info and replaces the two total graphs.
        /// </summary>
        private void UpdatePefResult(
            HousesPortraitDataDuckBroiler result,
            DatabaseUnitOfWork readableDb,
            Location location,
            ProductionData prodData,
            ProductionDailyDatas dailyDatas,
            int todayBatchDay,
            DateTime farmStartOfDay)
        {
            var pefData = GetPefDataAndError(
                result,
                readableDb,
                location,
                prodData,
                dailyDatas,
                todayBatchDay);

            var pefInfo = GetPefOtherInfo(
                prodData,
                farmStartOfDay);

            result.SetPef(
                pefData,
                pefInfo,
                mAppSettings,
                mTimezoneHelper);

            // PEF counts as available only after more than seven days since move-in. With
            // MoveInAge 0, batch day 8 gives true and batch day 7 gives false.
            result.PefAvailable = todayBatchDay - prodData.MoveInAge > 7;

            // Total Pef
            result.TotalPefGraph = GetFcrGraph(
                string.Format(HousesStrings.Houses_TotalPefChartTitle, 0, todayBatchDay),
                pefData.ProductionEfficiencyFactor,
                NORMAL_PEF_MAX);

            // Total Fcr
            result.TotalFcrGraph = GetFcrGraph(
                string.Format(HousesStrings.Houses_TotalFcrChartTitile, 0, todayBatchDay),
                pefData.FeedConRatio,
                NORMAL_FCR_MAX);
        }

        /// <summary>
        /// Collects per-day inputs in batch-day order, feeds them to FcrCalculation and
        /// PefCalculation, and returns the PEF data. IsTotalFcrError is written to the result as a
        /// side effect, and any exception during the calculation yields an empty PefData.
        /// </summary>
        private PefData GetPefDataAndError(
            HousesPortraitDataDuckBroiler result,
            DatabaseUnitOfWork readableDb,
            Location location,
            ProductionData prodData,
            ProductionDailyDatas productionDailyDatas,
            int targetBatchDay)
        {
            var hatchedList = new List<FcrRequestArg>();
            var genderedList = new List<FcrRequestArg>();
            var pefArgs = new List<PefRequestArg>();

            // rootBatchDay holds the move-in age. A move segment whose FromBatchDay is below it
            // fails the loop condition on its first day and contributes nothing.
            var rootBatchDay = prodData.MoveInAge;
            var todayBatchDay = targetBatchDay;
            // Each move info is one stay in one location. Ordering by FromBatchDay and then
            // ToBatchDay keeps the argument lists chronological.
            foreach (var item in productionDailyDatas.MoveInfos.MoveInfos.OrderBy(x => x.FromBatchDay).ThenBy(x => x.ToBatchDay))
            {
                // Walks day by day from the segment's start. It stops at the first day past
                // ToBatchDay or past todayBatchDay, so future days are never read.
                for (var batchDay = item.FromBatchDay; batchDay >= rootBatchDay; batchDay ++)
                {
                    if (batchDay < item.FromBatchDay || batchDay > item.ToBatchDay || batchDay > todayBatchDay)
                    {
                        break;
                    }

                    // Daily values are looked up first by the segment's location and then by batch
                    // day, so the daily data must hold an entry for every day visited here.
                    var data = productionDailyDatas.Datas[item.LocationId];
                    var fcrArg = new FcrRequestArg
                    {
                        BatchDay = batchDay,
                        FeedConsumption = data[batchDay].FeedConsumptionPerBird.Total,
                        Weight = data[batchDay].Weights.Total,
                    };

                    // Every visited day feeds PEF, including the day that is left out of both FCR
                    // lists below. DayFromMoveIn is 0 on the move-in day.
                    var pefArg = new PefRequestArg
                    {
                        DayFromMoveIn = batchDay - prodData.MoveInAge,
                        FeedConsumptionPerAnimal = data[batchDay].FeedConsumptionPerBird.Total,
                        WeightPerAnimal = data[batchDay].Weights.Total,
                        DeathCount = (int?) data[batchDay].DeadBirds.Total,
                    };
                    pefArgs.Add(pefArg);

                    // Only segments that start at the move-in age can be as-hatched, and only up
                    // to the root batch day unless the root is the move-in itself. Example:
                    // MoveInAge 0, RootBatchDay 10, segment 0 to 20, today 15 puts days 0 to 9 in
                    // hatchedList, day 10 in neither list, and days 11 to 15 in genderedList. With
                    // RootBatchDay 0, every day of that segment is as-hatched.
                    if (prodData.RootBatchDay == prodData.MoveInAge || batchDay <= prodData.RootBatchDay)
                    {
                        // 如果是入雛當天，且不是入雛，就不用計算
                        if (item.FromBatchDay - prodData.MoveInAge == 0)
                        {
                            if (batchDay != prodData.MoveInAge && batchDay == prodData.RootBatchDay)
                            {
                                continue;
                            }

                            hatchedList.Add(fcrArg);
                            continue;
                        }
                    }

                    // Days in segments that start after the move-in age, and days after a later
                    // root batch day, count as gendered.
                    genderedList.Add(fcrArg);
                }
            }

            // Days since the root activity, e.g. target 30 with root 10 gives 20.
            var daysInHouse = targetBatchDay - prodData.RootBatchDay;
            // Only this exact root activity type counts as a move-in; any other value is treated
            // as a move.
            var activityType = prodData.RootActivityType == "duck/moveins"
                ? ActivityType.MoveIn
                : ActivityType.Move;

            // The move weight is looked up only for a move. It is null for a move-in, or when no
            // move record is found for RootActivityId.
            decimal? moveWeight = activityType != ActivityType.Move
                ? null
                : mMoveManager.GetData(readableDb, prodData.RootActivityId)?.MoveWeight;

            try
            {
                // Logs the inputs for the current location when the base class debug flag is on.
                if (BaseProductionController.DEBUG)
                {
                    D.LogD("{0}", location.Name);
                    D.LogD("As hatched daily value");
                    foreach (var item in hatchedList)
                    {
                        D.LogD("{0}", item);
                    }

                    D.LogD("Gendered daily value");
                    foreach (var item in genderedList)
                    {
                        D.LogD("{0}", item);
                    }

                    D.LogD($"Gender: {prodData.RootGender}");
                    D.LogD($"Weight: {moveWeight}");
                    D.LogD($"ActivityType: {activityType}");
                    D.LogD($"Move in age: {prodData.MoveInAge}");
                    D.LogD($"Target BatchDay: {targetBatchDay}");
                    D.LogD($"Days in house: {daysInHouse}");
                }

                // Total FCR combines both lists with the root gender, the days in house and, for a
                // move, the recorded move weight.
                var totalFcr = FcrCalculation.GetTotalFcr(
                    hatchedList,
                    genderedList,
                    prodData.MoveInAge,
                    targetBatchDay,
                    prodData.RootGender,
                    daysInHouse,
                    moveWeight,
                    activityType);

                // Fcr error
                result.IsTotalFcrError = FcrCalculation.GetTotalFcrError(
                    hatchedList,
                    genderedList,
                    prodData.RootGender,
                    targetBatchDay,
                    daysInHouse);

                D.LogD($"Total FCR Result: {totalFcr}");

                // PEF uses the per-day arguments, the moved-in bird count, the days since move-in
                // and the total FCR computed above.
                var pefData = PefCalculation.GetProductionWeeklyPef(
                    pefArgs,
                    prodData.MoveInBirds,
                    targetBatchDay - prodData.MoveInAge,
                    prodData.MoveInAge,
                    totalFcr);

                D.LogD($"Total PEF Result: {pefData.ProductionEfficiencyFactor}");
                return pefData;
            }
            catch (Exception exc)
            {
                // The exception is logged and the empty PefData below is returned, so the card
                // shows zero values. IsTotalFcrError keeps whatever value it had when the failure
                // happened.
                D.LogD(exc.ToString());
                Debugger.Break();
            }

            return new PefData();
        }

        /// <summary>
        /// Sets when PEF becomes available, which is seven days after the start of the move-in day.
        /// It also sets the window PEF covers: from the later of the move-in time and six days
        /// before today's start, up to today's start. Example: a house moved in three days ago
        /// starts its window at move-in, while one moved in twenty days ago starts it six days
        /// before today.
        /// </summary>
        private PefOtherInfo GetPefOtherInfo(
            ProductionData prodData,
            DateTime farmStartOfDay)
        {
            var yesterday = farmStartOfDay - TimeSpan.FromDays(6);
            var pefCalDateTick = prodData.MoveInStartOfDayTick + TimeSpan.FromDays(7).Ticks;
            var pefStartDateTick = Math.Max(prodData.MoveInTick, yesterday.Ticks);
            var pefEndDateTick = farmStartOfDay.Ticks;
            var pefInfo = new PefOtherInfo
            {
                PefAvailableDate = pefCalDateTick,
                PefStartDate = pefStartDateTick,
                PefEndDate = pefEndDateTick,
            };
            return pefInfo;
        }

        /// <summary>
        /// Builds a one-bar graph whose axis spans 0 to the larger of the value and maxValue. For
        /// example, PEF 950 with 800 gives an axis of 950, and a null value draws a 0 bar on a
        /// maxValue axis. Precision comes from the FCR property metadata.
        /// </summary>
        private GraphData GetPefGraph(
            string chartTitle,
            decimal? pefValue,
            decimal maxValue)
        {
            var prop = new FcrProperty();
            var maxLimit = pefValue == null ? (double) maxValue : Math.Max((double) pefValue.Value, (double) maxValue);
            var result = new GraphData
            {
                Title = chartTitle,
                XAxisMinimum = 0,
                XAxisMaximum = maxLimit,
                XAxisPrecision = prop.Metadata.Precision,
            };

            var series = new List<IGraphSeriesData>();

            series.Add(new GraphSeriesData((double) pefValue.GetValueOrDefault()));

            result.Series.AddRange(new List<GraphSeries>
            {
                new GraphSeries(string.Empty, series, BarType.Actual),
            });

            return result;
        }

        /// <summary>
        /// Uses the same single-bar layout as GetPefGraph; the caller passes the max value. For
        /// example, FCR 2.1 with max 4 keeps the axis at 4.
        /// </summary>
        private GraphData GetFcrGraph(
            string chartTitle,
            decimal? totalFcr,
            decimal maxValue)
        {
            var prop = new FcrProperty();
            var maxLimit = totalFcr == null ? (double) maxValue : Math.Max((double) totalFcr.Value, (double) maxValue);
            var result = new GraphData
            {
                Title = chartTitle,
                XAxisMinimum = 0,
                XAxisMaximum = maxLimit,
                XAxisPrecision = prop.Metadata.Precision,
            };

            var series = new List<IGraphSeriesData>();

            series.Add(new GraphSeriesData((double) totalFcr.GetValueOrDefault()));

            result.Series.AddRange(new List<GraphSeries>
            {
                new GraphSeries(string.Empty, series, BarType.Actual),
            });

            return result;
        }

        #endregion

        /// <summary>
        /// SetWfr must run first, because WfrGraph is drawn from the WaterFeedRatioProperty that
        /// SetWfr places on the result. The history graph uses the WFR list directly, together with
        /// the curve profile and gender.
        /// </summary>
        private void UpdateWfrResult(
            HousesPortraitDataDuckBroiler result,
            ProductionData prodData,
            ProductionDailyDatas productionDailyDatas,
            int todayBatchDay)
        {
            var wfrInfos = GetWfrInfos(prodData, productionDailyDatas, todayBatchDay);

            result.SetWfr(mAppSettings, wfrInfos, todayBatchDay);
            result.WfrGraph = GetWfrGraph(result.WaterFeedRatioProperty, NORMAL_WFR_MAX);
            result.WfrHistoryGraph = GetWfrHistoryGraph(
                wfrInfos,
                prodData.MoveInAge,
                todayBatchDay,
                prodData.CurveProfileId,
                prodData.RootGender,
                NORMAL_WFR_MAX);
        }

        #region DailyBatchData

        /// <summary>
        /// Fills one time range's batch figures. Every measurement stays at its default when the
        /// range falls before the move-in age; only BatchName is always set.
        /// </summary>
        public override HousesDailyBatchByTime GetDailyBatchData(
            DatabaseUnitOfWork readableDb,
            ProductionData prodData,
            long startTick,
            long endTick)
        {
            // The batch day is taken from startTick, so endTick affects only which data is
            // queried.
            var batchDay = mProductionHelper.GetBatchDayFromTick(prodData, startTick);

            var result = new HousesDailyBatchByTime();
            result.BatchName = prodData.Name;

            if (batchDay >= prodData.MoveInAge)
            {
                result.BatchDay = batchDay;
                // Aggregate rows are keyed by the start of the day that contains startTick, while
                // raw rows are matched against the exact tick range.
                var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(startTick);

                // The bird count at endTick converts raw feed and water totals into per-bird
                // values.
                var birdsCount = mProductionHelper.GetBirdsCount(
                    readableDb,
                    prodData,
                    endTick);

                // 取得當天死雞
                var dailyData = mDeadBirdManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                // Dead birds come only from raw records; there is no aggregate fallback for them.
                result.DeadBirds = mProductionHelper.GetTotalDeadBird(dailyData);

                // Each metric below follows the same rule: raw rows in the range take priority,
                // then the first aggregate row for the day, and otherwise the field stays unset.
                // Raw feed is converted per bird, while the aggregate Sum is used as stored.
                if (mFeedConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var types = mFeedConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.FeedConsumption = mProductionHelper.GetTotalFeedConsumptionPerBird(types, birdsCount.Total);
                }
                else if (mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                {
                    var type = mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
                    result.FeedConsumption = type.Sum;
                }

                if (mHumidityManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var types = mHumidityManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Humidity = mProductionHelper.GetAverageHumidity(types);
                }
                else if (mHumidityAggrManager.GetAllQuery(readableDb).Where(x =>
                             x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay &&
                             x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside)
                    .Any())
                {
                    // Aggregated humidity counts only inside sensors whose row spans the start of
                    // the day. The same filter is built twice: once to test with Any and once to
                    // fetch the row.
                    var type = mHumidityAggrManager.GetAllQuery(readableDb).Where(x =>
                             x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay &&
                             x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside).FirstOrDefault();
                    result.Humidity = type.Avg;
                }

                if (mTemperatureManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var types = mTemperatureManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Temperature = mProductionHelper.GetAverageTemperature(types);
                }
                else if (mTemperatureAggrManager.GetAllQuery(readableDb).Where(x =>
                             x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay &&
                             x.ToTick >= startOfBatchDay &&
                             x.SensorPlacement == (int)SensorPlacement.Inside).Any())
                {
                    // Uses the same inside-sensor, day-spanning filter as humidity, taking the
                    // first matching row's average.
                    var type = mTemperatureAggrManager.GetAllQuery(readableDb).Where(x =>
                        x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay &&
                        x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside).FirstOrDefault();
                    result.Temperature = type.Avg;
                }

                // Raw water is converted per bird using the same bird count as feed; the aggregate
                // Sum is used as stored.
                if (mWaterConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var types = mWaterConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.WaterConsumption = mProductionHelper.GetTotalWaterConsumptionPerBird(types, birdsCount.Total);
                }
                else if (mWaterAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                {
                    var type = mWaterAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
                    result.WaterConsumption = type.Sum;
                }

                // Weight uses the average of the raw readings in the range, or otherwise the
                // aggregate Avg for the day.
                if (mWeightManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var types = mWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Weight = mProductionHelper.GetAverageWeight(types);
                }
                else if (mWeightAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                {
                    var type = mWeightAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
                    result.Weight = type.Avg;
                }
            }

            return result;
        }
        #endregion
    }
}
