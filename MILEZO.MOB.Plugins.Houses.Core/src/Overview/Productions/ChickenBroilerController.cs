/*
 * Builds the chicken-broiler figures for a house overview tile and the per-day batch summary.
 * GetDataAsync loads the location's production data. Empty or failed productions get blank charts.
 * Otherwise it works out today's batch day in farm time and loads one set of daily data. It then
 * fills in PEF, FCR and WFR in that order, checking for cancellation between stages.
 * GetDailyBatchData does not use that path. For one tick range it reads each measurement from the
 * raw input managers and falls back to the daily aggregate managers when no raw rows exist.
 */
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Pef;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Fcr;
using MILEZO.Shared.Production.Pef;
using MILEZO.Shared.Production.Wfr;
using MOB.Common.DB;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Productions
{
    public class ChickenBroilerController : BaseProductionController
    {
        /// <summary>
        /// Default maximums for the chart axes. The PEF and FCR graph helpers raise the axis above
        /// these when the actual value is larger.
        /// </summary>
        const int NORMAL_PEF_MAX = 800;
        const int NORMAL_FCR_MAX = 4;
        const int NORMAL_WFR_MAX = 3;

        /// <summary>
        /// Passed to SetPef and SetWfr on the result object on every data path, including the empty
        /// and error branches.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        private readonly ProductionsHelper mProductionHelper;

        /// <summary>
        /// Raw and daily-aggregated input managers, used only by GetDailyBatchData. The aggregated
        /// ones act as a fallback when a tick range has no raw rows.
        /// </summary>
        private readonly ChickenBroilerDeadBirdManager mDeadBirdManager;
        private readonly ChickenBroilerWeightManager mWeightManager;
        private readonly ChickenBroilerFeedConsumptionManager mFeedConsumptionManager;
        private readonly ChickenBroilerWaterConsumptionManager mWaterConsumptionManager;
        private readonly LocationHumidityManager mHumidityManager;
        private readonly LocationTemperatureManager mTemperatureManager;
        private readonly LocationFeedConsumptionDailyAggrManager mFeedAggrManager;
        private readonly LocationHumidityDailyAggrManager mHumidityAggrManager;
        private readonly LocationTemperatureDailyAggrManager mTemperatureAggrManager;
        private readonly LocationWaterConsumptionDailyAggrManager mWaterAggrManager;
        private readonly LocationWeightDailyAggrManager mWeightAggrManager;

        /// <summary>
        /// Converts ticks to the farm's UTC start of day. Batch days are counted from farm days,
        /// not from the raw UTC time.
        /// </summary>
        private readonly FarmTimeZoneHelper mTimezoneHelper;

        /// <summary>
        /// The curve-profile managers, the location manager and the database service go to the base
        /// controller. Everything else is kept here for the PEF and daily-batch lookups.
        /// </summary>
        public ChickenBroilerController( global::MOB.Common.DB.IDatabaseService dbService,
                                   ApplicationSettings appSettings,
                                   ProductionsHelper productionHelper,
                                   MILEZO.MOB.Data.CurveProfiles.Feeds.CurveFeedManager curveFeedManager,
                                   MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValueManager curveFeedValueManager,
                                   MILEZO.MOB.Data.CurveProfiles.WaterValues.CurveWaterValueManager curveWaterValueManager,
                                   MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds.ChickenBroilerDeadBirdManager deadBirdManager,
                                   MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights.ChickenBroilerWeightManager weightManager,
                                   MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions.ChickenBroilerFeedConsumptionManager feedConsumptionManager,
                                   MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions.ChickenBroilerWaterConsumptionManager waterConsumptionManager,
                                   MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.LocationHumidityManager humidityManager,
                                   MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.LocationTemperatureManager temperatureManager,
                                   MILEZO.MOB.Data.Locations.LocationManager locationManager,
                                   MILEZO.MOB.Data.Helper.FarmTimeZoneHelper timezoneHelper,
                                   MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.LocationFeedConsumptionDailyAggrManager feedAggrManager,
                                   MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.LocationHumidityDailyAggrManager humidityAggrManager,
                                   MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.LocationTemperatureDailyAggrManager temperatureAggrManager,
                                   MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions.LocationWaterConsumptionDailyAggrManager waterAggrManager,
                                   MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.LocationWeightDailyAggrManager weightAggrManager
                                  ) : base(curveFeedManager, curveFeedValueManager, curveWaterValueManager, locationManager, dbService)
        {
            mAppSettings = appSettings;
            mProductionHelper = productionHelper;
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
        /// One UTC timestamp is taken up front and reused for the production lookup and the farm
        /// start of day, so both steps see the same moment.
        /// </summary>
        public override HousesPortraitDataBase GetDataAsync(DatabaseUnitOfWork readableDb, MILEZO.MOB.Data.Locations.Location location, CancellationToken ct)
        {
            // Its Ticks value selects which production record applies to the location right now.
            var currentTick = DateTime.UtcNow;

            var prodData = mProductionHelper.GetLocationProductionData(readableDb, location.Id, currentTick.Ticks);

            var result = new HousesPortraitDataChickenBroiler
            {
                IsBFNIntegrated = IsBFNIntegrated(location.Id),
                LocationId = location.Id,
                LocationName = location.Name,
                ProductionType = location.ProductionType.Value,
                IsEmptyHouse = prodData.State == ProductionState.Empty || prodData.State == ProductionState.Error,
            };

            // An empty house and a production in error both get blank PEF, FCR and WFR charts and
            // return early, so none of the daily data is read. Only the subtitle differs between
            // them.
            if (prodData.State == ProductionState.Empty)
            {
                // BFN-integrated houses get the plain empty-house text. Other houses get the
                // variant that invites moving in.
                result.Subtitle = IsBFNIntegrated(location.Id) ? HousesStrings.Houses_HouseIsEmpty : HousesStrings.Houses_HouseIsEmpty_TapToMoveIn;
                result.TotalPefGraph = GetPefGraph(string.Empty, null, NORMAL_PEF_MAX);
                result.TotalFcrGraph = GetFcrGraph(string.Empty, null, NORMAL_FCR_MAX);
                // Given an empty WFR list and batch day -1, so no ratio is shown.
                result.SetWfr(mAppSettings, new List<WfrData>(), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
                result.WfrHistoryGraph = GetWfrHistoryGraph(new List<WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }
            else if (prodData.State == ProductionState.Error)
            {
                result.Subtitle = "-";
                result.TotalPefGraph = GetPefGraph(string.Empty, null, NORMAL_PEF_MAX);
                result.TotalFcrGraph = GetFcrGraph(string.Empty, null, NORMAL_FCR_MAX);
                result.SetWfr(mAppSettings, new List<WfrData>(), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
                result.WfrHistoryGraph = GetWfrHistoryGraph(new List<WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }

            // Batch days are counted from the farm-local start of today. For example, a UTC time
            // just after midnight in farm time belongs to the new batch day.
            var farmStartOfDay = mTimezoneHelper.GetUtcStartOfDay(currentTick.Ticks);

            var todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, farmStartOfDay.Ticks);

            // The subtitle shows today's batch day, for example "day 23" when todayBatchDay is 23.
            result.Subtitle = string.Format(HousesStrings.Houses_BatchDay, todayBatchDay);
            ct.ThrowIfCancellationRequested();

            // The flags are combined with bitwise OR. One call loads dead birds, weights, feed and
            // water for every day from the move-in age up to today. Both the PEF and WFR steps
            // reuse this single result.
            var dailyDatas = mProductionHelper.GetDailyDatas(readableDb, ProductionDailyDataType.Deadbirds | ProductionDailyDataType.Weights | ProductionDailyDataType.FeedConsumptions | ProductionDailyDataType.WaterConsumptions, prodData, prodData.MoveInAge, todayBatchDay, ct);

            ct.ThrowIfCancellationRequested();
            // PEF runs first. Through GetPefDataAndError it also sets result.IsTotalFcrError, so
            // the FCR error flag is ready before the WFR step.
            UpdatePefResult(result, location, prodData, dailyDatas, todayBatchDay, farmStartOfDay);

            ct.ThrowIfCancellationRequested();
            UpdateWfrResult(result, prodData, dailyDatas, todayBatchDay);

            return result;
        }

        private void UpdatePefResult(HousesPortraitDataChickenBroiler result,
            MILEZO.MOB.Data.Locations.Location location,
            MILEZO.MOB.Data.Productions.ProductionData prodData,
            MILEZO.MOB.Data.Productions.ProductionDailyDatas dailyDatas,
            int todayBatchDay,
            System.DateTime farmStartOfDay
        )
        {
            // Builds the per-day FCR and PEF inputs, runs the calculations, and returns an empty
            // PefData if they throw.
            var pefResult = GetPefDataAndError(result, location, prodData, dailyDatas, todayBatchDay);

            // Time window for the PEF, built from the move-in ticks and the farm start of today.
            var pefOtherInfo = GetPefOtherInfo(prodData, farmStartOfDay);

            result.SetPef(pefResult, pefOtherInfo, mAppSettings, mTimezoneHelper);
            // PEF counts as available only after more than 7 days in the house. With MoveInAge 0,
            // batch day 8 gives true and batch day 7 gives false.
            result.PefAvailable = (todayBatchDay - prodData.MoveInAge) > 7;
            // The chart titles show the day range, from the move-in age to today. PEF and FCR
            // values come from the same PefData.
            result.TotalPefGraph = GetPefGraph(string.Format(HousesStrings.Houses_TotalPefChartTitle, prodData.MoveInAge, todayBatchDay), pefResult.ProductionEfficiencyFactor, NORMAL_PEF_MAX);
            result.TotalFcrGraph = GetFcrGraph(string.Format(HousesStrings.Houses_TotalFcrChartTitile, prodData.MoveInAge, todayBatchDay), pefResult.FeedConRatio, NORMAL_FCR_MAX);
        }

        /// <summary>
        /// Turns the daily data into three input lists and hands them to the shared FCR and PEF
        /// calculations. The catch wraps only the calculation and logging, not the collection loop,
        /// so a missing location or day in the daily data throws to the caller.
        /// </summary>
        private PefData GetPefDataAndError(HousesPortraitDataChickenBroiler result,
            MILEZO.MOB.Data.Locations.Location location,
            MILEZO.MOB.Data.Productions.ProductionData prodData,
            MILEZO.MOB.Data.Productions.ProductionDailyDatas productionDailyDatas,
            int targetBatchDay
        )
        {
            List<FcrRequestArg> beforeMoveArgs = new List<FcrRequestArg>();
            List<FcrRequestArg> afterMoveArgs = new List<FcrRequestArg>();
            List<PefRequestArg> pefArgs = new List<PefRequestArg>();

            // lastDay is never advanced, so each move segment only ensures that no day before the
            // move-in age is used.
            var lastDay = prodData.MoveInAge;
            var currentDay = targetBatchDay;

            // Move segments are walked in order of start day, then end day. Each day is read from
            // the location the birds were in for that segment.
            foreach (var moveInfo in productionDailyDatas.MoveInfos.MoveInfos.OrderBy(x => x.FromBatchDay).ThenBy(x => x.ToBatchDay))
            {
                // Clamped to the move-in age at the start and to both the segment end and the
                // target day at the end. Example: a segment from day 0 to 30 with MoveInAge 1 and
                // target 20 yields days 1 to 20.
                for (var day = Math.Max(moveInfo.FromBatchDay, lastDay); day <= moveInfo.ToBatchDay && day <= currentDay; day++)
                {
                    // Daily data is keyed first by location id and then by batch day.
                    var dayData = productionDailyDatas.Datas[moveInfo.LocationId];

                    var fcrRequestArg = new FcrRequestArg
                    {
                        BatchDay = day,
                        FeedConsumption = dayData[day].FeedConsumptionPerBird.Total,
                        Weight = dayData[day].Weights.Total,
                    };

                    // PEF counts days from move-in rather than batch days. With MoveInAge 1, batch
                    // day 10 becomes day 9.
                    PefRequestArg pefArg = new PefRequestArg
                    {
                        DayFromMoveIn = day - prodData.MoveInAge,
                        FeedConsumptionPerAnimal = dayData[day].FeedConsumptionPerBird.Total,
                        WeightPerAnimal = dayData[day].Weights.Total,
                        DeathCount = (int?)dayData[day].DeadBirds.Total
                    };
                    pefArgs.Add(pefArg);

                    // When the root batch day equals the move-in age, every day counts as before
                    // the move. Otherwise the root batch day splits the list: with RootBatchDay
                    // 14, days up to 13 go before and day 14 onward goes after.
                    if (prodData.RootBatchDay == prodData.MoveInAge || day < prodData.RootBatchDay)
                    {
                        //Before move (or root batch day, it is same as before move on 'ActivityType.MoveIn) Data Calculation
                        beforeMoveArgs.Add(fcrRequestArg);
                    }
                    else
                    {
                        // After move Data Calculation
                        afterMoveArgs.Add(fcrRequestArg);
                    }
                }
            }

            // Days since the root activity. Example: target 20 and root batch day 14 give 6. It is
            // passed to both the FCR value and its error check.
            var totalDays = targetBatchDay - prodData.RootBatchDay;
            // Only the exact root activity "broiler/moveins" maps to MoveIn. Any other
            // value, null included, is treated as a move on the root batch day.
            var activity = prodData.RootActivityType == "broiler/moveins" ? ActivityType.MoveIn : ActivityType.Move;

            try
            {
                // The DEBUG dump lists both argument lists and the other inputs passed to the FCR
                // calculation.
                if (DEBUG)
                {
                    D.LogD("{0}", location.Name);

                    D.LogD("Before move daily value");
                    foreach (var arg in beforeMoveArgs) D.LogD("{0}", arg);

                    D.LogD("After move daily value");
                    foreach (var arg in afterMoveArgs) D.LogD("{0}", arg);

                    D.LogD("Gender: {0}", prodData.RootGender);
                    // Logged as "-" because the weight argument of GetTotalFcr is passed as null
                    // below.
                    D.LogD("Weight: {0}", "-");
                    D.LogD("ActivityType: {0}", activity);
                    D.LogD("Move in age: {0}", prodData.MoveInAge);
                    D.LogD("Target Batch Day: {0}", targetBatchDay);
                    D.LogD("Days in house: {0}", totalDays);
                }

                // The total FCR is computed from both the before-move and after-move lists. The
                // move-in age, target day, gender, days since root, and MoveIn-or-Move activity
                // are passed in alongside them.
                var totalFcr = FcrCalculation.GetTotalFcr(beforeMoveArgs,
                                                        afterMoveArgs,
                                                        prodData.MoveInAge,
                                                        targetBatchDay,
                                                        prodData.RootGender,
                                                        totalDays,
                                                        null,
                                                        activity);

                // Stored directly on the result rather than returned. This is a side effect of
                // this method that UpdatePefResult relies on.
                result.IsTotalFcrError = FcrCalculation.GetTotalFcrError(beforeMoveArgs,
                                                                        afterMoveArgs,
                                                                        prodData.RootGender,
                                                                        targetBatchDay,
                                                                        totalDays);

                D.LogD("Total FCR Result: {0}", totalFcr);

                // The PEF is computed from the per-day args, the moved-in bird count and the days
                // since move-in, using the total FCR just computed as input.
                var pefResult = PefCalculation.GetProductionWeeklyPef(pefArgs,
                                                                        prodData.MoveInBirds,
                                                                        targetBatchDay - prodData.MoveInAge,
                                                                        prodData.MoveInAge,
                                                                        totalFcr);

                D.LogD("Total PEF Result: {0}", pefResult.ProductionEfficiencyFactor);

                return pefResult;
            }
            catch (Exception ex)
            {
                D.LogD(ex.ToString());
                Debugger.Break();
            }
            // Reached only after an exception. The caller still gets an object and carries on
            // building the charts from its default values.
            return new PefData();
        }

        /// <summary>
        /// Builds the PEF time window. It starts at the later of the move-in time and six days
        /// before today's farm start, so the window covers at most seven farm days including today.
        /// </summary>
        private PefOtherInfo GetPefOtherInfo(MILEZO.MOB.Data.Productions.ProductionData prodData,
            DateTime farmStartOfDay)
        {
            // Example: with today starting at D, this is D minus 6 days. A move-in at D minus 3
            // days makes the window start at the move-in tick instead.
            var sixDayBefore = farmStartOfDay - TimeSpan.FromDays(6);

            // PEF becomes available seven days after the start of the move-in day. This matches
            // the greater-than-7 day rule used for PefAvailable.
            var pefAvailableDate = prodData.MoveInStartOfDayTick + TimeSpan.FromDays(7).Ticks;
            var pefStartDate = Math.Max(prodData.MoveInTick, sixDayBefore.Ticks);
            var endDate = farmStartOfDay.Ticks;

            return new PefOtherInfo
            {
                PefAvailableDate = pefAvailableDate,
                PefStartDate = pefStartDate,
                PefEndDate = endDate
            };
        }

        /// <summary>
        /// Draws one bar on a fixed-minimum axis. A null value draws a zero bar on the default
        /// axis, as in the empty and error branches.
        /// </summary>
        private GraphData GetPefGraph(string chartTitle, decimal? pefValue, double maxValue)
        {
            var properties = new FcrProperty();
            // The axis stretches to fit large values. A PEF of 950 against the default of 800
            // gives a maximum of 950, and a PEF of 300 keeps 800.
            var maxAxisValue = pefValue == null ? maxValue : Math.Max((double)pefValue.Value, maxValue);

            var graph = new GraphData()
            {
                Title = chartTitle,
                XAxisMinimum = 0,
                XAxisMaximum = maxAxisValue,
                XAxisPrecision = properties.Metadata.Precision
            };

            var seriesData = new List<IGraphSeriesData>
            {
                new GraphSeriesData((double)(pefValue ?? 0))
            };
            graph.Series.AddRange(new List<GraphSeries>() { new GraphSeries(string.Empty, seriesData, BarType.Actual) });

            return graph;
        }

        /// <summary>
        /// Same single-bar layout as the PEF graph. An FCR of 4.5 against the default 4 stretches
        /// the axis to 4.5.
        /// </summary>
        private GraphData GetFcrGraph(string chartTitle, decimal? totalFcr, double maxValue)
        {
            var properties = new FcrProperty();
            var maxAxisValue = totalFcr == null ? maxValue : Math.Max((double)totalFcr.Value, maxValue);

            var graph = new GraphData()
            {
                Title = chartTitle,
                XAxisMinimum = 0,
                XAxisMaximum = maxAxisValue,
                XAxisPrecision = properties.Metadata.Precision
            };

            var seriesData = new List<IGraphSeriesData>
            {
                new GraphSeriesData((double)(totalFcr ?? 0))
            };
            graph.Series.AddRange(new List<GraphSeries>() { new GraphSeries(string.Empty, seriesData, BarType.Actual) });

            return graph;
        }

        private void UpdateWfrResult(HousesPortraitDataChickenBroiler result,
            MILEZO.MOB.Data.Productions.ProductionData prodData,
            MILEZO.MOB.Data.Productions.ProductionDailyDatas dailyDatas,
            int todayBatchDay
        )
        {
            // The WFR list is built from the same daily data and batch day as the PEF.
            var wfrInfos = GetWfrInfos(prodData, dailyDatas, todayBatchDay);

            // The WFR graph below is built from result.WaterFeedRatioProperty after SetWfr has
            // been given this list, so this order is kept.
            result.SetWfr(mAppSettings, wfrInfos, todayBatchDay);
            result.WfrGraph = GetWfrGraph(result.WaterFeedRatioProperty, NORMAL_WFR_MAX);
            result.WfrHistoryGraph = GetWfrHistoryGraph(wfrInfos, prodData.MoveInAge, todayBatchDay, prodData.CurveProfileId, prodData.RootGender, NORMAL_WFR_MAX);
        }

        /// <summary>
        /// Summarises one tick range of a batch. Each measurement prefers raw rows inside startTick
        /// to endTick and otherwise falls back to the aggregate row for the farm day containing
        /// startTick. A value with neither source stays unset.
        /// </summary>
        public override HousesDailyBatchByTime GetDailyBatchData(DatabaseUnitOfWork readableDb,
            MILEZO.MOB.Data.Productions.ProductionData prodData, long startTick, long endTick)
        {
            // The batch day is taken from the start of the range only.
            var batchDay = mProductionHelper.GetBatchDayFromTick(prodData, startTick);

            HousesDailyBatchByTime result = new HousesDailyBatchByTime();
            result.BatchName = prodData.Name;

            // Ranges before the move-in age return only the batch name. BatchDay and every
            // measurement stay at their defaults.
            if (batchDay >= prodData.MoveInAge)
            {
                result.BatchDay = (int)batchDay;
                // Aggregate rows are matched by the farm-local start of day, not by the exact
                // range.
                long startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(startTick);

                // The bird count at the end of the range is the divisor for raw feed and water per
                // bird.
                var birdCounts = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick);

                var deadBirds = mDeadBirdManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                // Dead birds have no aggregate fallback; they are always totalled from the raw
                // rows.
                result.DeadBirds = (decimal?)mProductionHelper.GetTotalDeadBird(deadBirds);

                // Any() checks for raw rows first, so the full fetch runs only when there is
                // something to total.
                if (mFeedConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any()) // Mean, Raw data exists.
                {
                    var feedConsumptions = mFeedConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.FeedConsumption = mProductionHelper.GetTotalFeedConsumptionPerBird(feedConsumptions, birdCounts.Total);
                }
                // raw data does not exists.
                else
                {
                    // Try to get aggr data.
                    if (mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                    {
                        var aggrData = mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay)
                            .FirstOrDefault();

                        // The aggregate Sum is used as it is, without the per-bird division
                        // applied to raw rows.
                        result.FeedConsumption = aggrData.Sum;
                    }
                }

                if (mHumidityManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any()) // Mean, Raw data exists.
                {
                    var humidities = mHumidityManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);

                    result.Humidity = mProductionHelper.GetAverageHumidity(humidities);
                }
                // raw data does not exists.
                else
                {
                    // Try to get aggr data.
                    if (mHumidityAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4).Any())
                    {
                        var aggrData = mHumidityAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4)
                            .FirstOrDefault();

                        result.Humidity = aggrData.Avg;
                    }
                }

                if (mTemperatureManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any()) // Mean, Raw data exists.
                {
                    var temperatures = mTemperatureManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Temperature = mProductionHelper.GetAverageTemperature(temperatures);
                }
                // raw data does not exists.
                else
                {
                    // Try to get aggr data.
                    if (mTemperatureAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4).Any())
                    {
                        var aggrData = mTemperatureAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4)
                            .FirstOrDefault();
                        result.Temperature = aggrData.Avg;
                    }
                }

                if (mWaterConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any()) // Mean, Raw data exists.
                {
                    var waterConsumptions = mWaterConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    // Raw water, like raw feed, is divided per bird using the bird count at the
                    // end of the range.
                    result.WaterConsumption = mProductionHelper.GetTotalWaterConsumptionPerBird(waterConsumptions, birdCounts.Total);
                }
                // raw data does not exists.
                else
                {
                    // Try to get aggr data.
                    if (mWaterAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                    {
                        // Unlike the feed fallback, this fetch goes through GetDataByTick rather
                        // than reusing the query method from the check.
                        var aggrData = mWaterAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();

                        result.WaterConsumption = aggrData.Sum;
                    }
                }

                if (mWeightManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any()) // Mean, Raw data exists.
                {
                    var weights = mWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);

                    result.Weight = mProductionHelper.GetAverageWeight(weights);
                }
                // raw data does not exists.
                else
                {
                    // Try to get aggr data.
                    if (mWeightAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                    {
                        var aggrData = mWeightAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
                        // The weight fallback takes the daily aggregate average, matching the
                        // averaging applied to raw weights.
                        result.Weight = aggrData.Avg;
                    }
                }
            }

            // Fields never assigned stay null or default, so callers must handle partial
            // summaries.
            return result;
        }
    }
}
