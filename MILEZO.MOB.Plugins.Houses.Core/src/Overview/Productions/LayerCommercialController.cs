/*
 * Builds the house overview data for a commercial layer production. The portrait summary covers
 * today's egg classes, laying rate and cumulative eggs per hen against curve aims, plus the
 * water-to-feed ratio; a second method gives per-window batch figures. GetDataAsync reads the
 * location's production state and returns early with empty WFR graphs when the house is empty or
 * in error. Otherwise it turns the farm's start of today into a batch day, loads daily data from
 * move-in age up to that day, and fills the result in a fixed order: actual values, curve aims,
 * chart maxima, then WFR. GetDailyBatchData serves one tick window, preferring raw records for
 * each measure and falling back to stored daily aggregates.
 */
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Wfr;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Productions
{
    /// <summary>
    /// Layer overview controller. IsBFNIntegrated, GetWfrInfos, GetWfrGraph and GetWfrHistoryGraph
    /// are inherited from BaseProductionController.
    /// </summary>
    public class LayerCommercialController : BaseProductionController
    {
        const int NORMAL_PEF_MAX = 800;
        const int NORMAL_FCR_MAX = 4;
        /// <summary>
        /// Upper bound given to the WFR gauge and history graph on the empty and error paths;
        /// UpdateWfrResult passes the literal 3d, which has the same value.
        /// </summary>
        const int NORMAL_WFR_MAX = 3;
        readonly ApplicationSettings mAppSettings;
        readonly ProductionsHelper mProductionHelper;
        readonly LayerCommercialDeadBirdManager mDeadBirdManager;
        readonly LayerCommercialWeightManager mWeightManager;
        readonly LayerCommercialFeedConsumptionManager mFeedConsumptionManager;
        readonly LayerCommercialWaterConsumptionManager mWaterConsumptionManager;
        readonly LocationHumidityManager mHumidityManager;
        readonly LocationTemperatureManager mTemperatureManager;
        readonly LayerCommercialEggCountManager mEggCountManager;
        readonly LayerCommercialEggWeightManager mEggWeightManager;
        readonly CurveEggValueManager mCurveEggValueManager;
        readonly CurveLiveabilityManager mCurveLiveabilityManager;
        readonly LocationEggCountDailyAggrManager mEggCountAggrManager;
        readonly LocationFeedConsumptionDailyAggrManager mFeedAggrManager;
        readonly LocationHumidityDailyAggrManager mHumidityAggrManager;
        readonly LocationTemperatureDailyAggrManager mTemperatureAggrManager;
        readonly LocationWaterConsumptionDailyAggrManager mWaterAggrManager;
        readonly LocationWeightDailyAggrManager mWeightAggrManager;
        readonly FarmTimeZoneHelper mTimezoneHelper;

        /// <summary>
        /// Keeps the injected managers in fields. The curve feed, feed value and water value
        /// managers, the location manager and the database service are handed only to the base
        /// class.
        /// </summary>
        public LayerCommercialController(IDatabaseService dbService,
                                         ApplicationSettings appSettings,
                                         ProductionsHelper productionHelper,
                                         CurveFeedManager curveFeedManager,
                                         CurveFeedValueManager curveFeedValueManager,
                                         CurveWaterValueManager curveWaterValueManager,
                                         LayerCommercialDeadBirdManager deadBirdManager,
                                         LayerCommercialWeightManager weightManager,
                                         LayerCommercialFeedConsumptionManager feedConsumptionManager,
                                         LayerCommercialWaterConsumptionManager waterConsumptionManager,
                                         LocationHumidityManager humidityManager,
                                         LocationTemperatureManager temperatureManager,
                                         LayerCommercialEggCountManager eggCountManager,
                                         LayerCommercialEggWeightManager eggWeightManager,
                                         CurveEggValueManager curveEggValueManager,
                                         CurveLiveabilityManager curveLiveabilityManager,
                                         LocationManager locationManager,
                                         FarmTimeZoneHelper timezoneHelper,
                                         LocationEggCountDailyAggrManager eggCountAggrManager,
                                         LocationFeedConsumptionDailyAggrManager feedAggrManager,
                                         LocationHumidityDailyAggrManager humidityAggrManager,
                                         LocationTemperatureDailyAggrManager temperatureAggrManager,
                                         LocationWaterConsumptionDailyAggrManager waterAggrManager,
                                         LocationWeightDailyAggrManager weightAggrManager)
            : base(curveFeedManager, curveFeedValueManager, curveWaterValueManager, locationManager, dbService)
        {
            mAppSettings = appSettings;
            mProductionHelper = productionHelper;
            mDeadBirdManager = deadBirdManager;
            mWeightManager = weightManager;
            mFeedConsumptionManager = feedConsumptionManager;
            mWaterConsumptionManager = waterConsumptionManager;
            mHumidityManager = humidityManager;
            mTemperatureManager = temperatureManager;
            mEggCountManager = eggCountManager;
            mEggWeightManager = eggWeightManager;
            mCurveEggValueManager = curveEggValueManager;
            mCurveLiveabilityManager = curveLiveabilityManager;
            mTimezoneHelper = timezoneHelper;
            mEggCountAggrManager = eggCountAggrManager;
            mFeedAggrManager = feedAggrManager;
            mHumidityAggrManager = humidityAggrManager;
            mTemperatureAggrManager = temperatureAggrManager;
            mWaterAggrManager = waterAggrManager;
            mWeightAggrManager = weightAggrManager;
        }

        public override HousesPortraitDataBase GetDataAsync(DatabaseUnitOfWork readableDb, Location location, CancellationToken ct)
        {
            var utcNow = DateTime.UtcNow;
            // Production data is read at the current UTC tick, and its State decides which of the
            // three paths below runs.
            var prodData = mProductionHelper.GetLocationProductionData(readableDb, location.Id, utcNow.Ticks);

            var result = new HousesPortraitDataLayerCommercial
            {
                IsBFNIntegrated = IsBFNIntegrated(location.Id),
                LocationId = location.Id,
                LocationName = location.Name,
                ProductionType = location.ProductionType.Value,
                IsEmptyHouse = prodData.State == ProductionState.Empty || prodData.State == ProductionState.Error,
                Chart1Title = HousesStrings.Houses_TotalEgg,
                Chart2Title = HousesStrings.Houses_LayingRate,
                Chart3Title = HousesStrings.Houses_EggProduction
            };
            // An empty house, or a production in error, returns before the daily data
            // is read. It gets an empty WFR with day -1 and empty graphs, so the view still has
            // graph objects to draw.
            if (prodData.State == ProductionState.Empty)
            {
                // IsBFNIntegrated is called a second time here; integrated houses get
                // Houses_HouseIsEmpty, all others Houses_HouseIsEmpty_TapToMoveIn.
                result.Subtitle = IsBFNIntegrated(location.Id) ? HousesStrings.Houses_HouseIsEmpty : HousesStrings.Houses_HouseIsEmpty_TapToMoveIn;
                result.SetWfr(mAppSettings, new List<WfrData>(), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
                result.WfrHistoryGraph = GetWfrHistoryGraph(new List<WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }

            if (prodData.State == ProductionState.Error)
            {
                // Error houses get a bare dash as subtitle instead of a batch day.
                result.Subtitle = "-";
                result.SetWfr(mAppSettings, new List<WfrData>(), -1);
                result.WfrGraph = GetWfrGraph(new WaterFeedRatioProperty(), NORMAL_WFR_MAX);
                result.WfrHistoryGraph = GetWfrHistoryGraph(new List<WfrData>(), 0, 0, string.Empty, Gender.AsHatched, NORMAL_WFR_MAX);
                return result;
            }

            // The batch day is computed from the start-of-day value the time-zone helper returns
            // for utcNow, not from utcNow itself, so calls made later on the same farm day get the
            // same batch day.
            var farmStartOfDay = mTimezoneHelper.GetUtcStartOfDay(utcNow.Ticks);
            var todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, farmStartOfDay.Ticks);

            // Cancellation is checked between the database-heavy steps; a cancelled token throws
            // OperationCanceledException and no partial result is returned.
            ct.ThrowIfCancellationRequested();

            // Daily data spans batch days from MoveInAge up to today. EPHA, EPHH and WFR all read
            // this one set, so any day outside it counts as missing.
            var todayDailyDatas = mProductionHelper.GetDailyDatas(readableDb,
                                                                  ProductionDailyDataType.FeedConsumptions |
                                                                  ProductionDailyDataType.WaterConsumptions |
                                                                  ProductionDailyDataType.Deadbirds |
                                                                  ProductionDailyDataType.EggCounts |
                                                                  ProductionDailyDataType.EggWeights,
                                                                  prodData, prodData.MoveInAge, todayBatchDay,
                                                                  ct);

            result.Subtitle = string.Format(HousesStrings.Houses_BatchDay, todayBatchDay);

             ct.ThrowIfCancellationRequested();

            // Actual values must be set before UpdateLayerCommercialChartMax, which reads them.
            UpdateLayerCommercialResult(result, location, prodData, todayDailyDatas, todayBatchDay, farmStartOfDay);
            ct.ThrowIfCancellationRequested();

            // Aims come from the egg and liveability curves of the production's curve profile.
            var eggValues = mCurveEggValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);
            var liveabilitiesValues = mCurveLiveabilityManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);

            UpdateLayerCommercialAimResult(result, eggValues, liveabilitiesValues, todayBatchDay);

            // Runs after both update steps because every maximum is taken from the actual and aim
            // values they have just written.
            UpdateLayerCommercialChartMax(result, prodData);

            ct.ThrowIfCancellationRequested();
            // WFR is filled last from the same daily data, with today's batch day marking the
            // current point.
            UpdateWfrResult(result, prodData, todayDailyDatas, todayBatchDay);

            return result;
        }

        /// <summary>
        /// Fills egg classes, laying rate, EPHA and EPHH from today's daily entry.
        /// </summary>
        private void UpdateLayerCommercialResult(HousesPortraitDataLayerCommercial result, Location location, ProductionData prodData, ProductionDailyDatas dailyDatas, int todayBatchDay, DateTime farmStartOfDay)
        {
            // Turns the eggs-per-bird ratio into a percentage.
            var calculatedAsPercentage = 100;

            // With no entry for this location or for today's batch day, the egg and laying-rate
            // fields are left as they were, and the chart maxima are later computed from those
            // values.
            if (dailyDatas.Datas.ContainsKey(location.Id))
            {
                var dayData = dailyDatas.Datas[location.Id];

                if (dayData.ContainsKey(todayBatchDay))
                {
                    result.EggClassA = dayData[todayBatchDay]?.EggCounts?.Class_A ?? 0;
                    result.EggClassB = dayData[todayBatchDay]?.EggCounts?.Class_B ?? 0;
                    // Null egg counts give 0, and a zero bird count gives 0 instead of dividing.
                    // Example: 930 eggs from 1,000 birds gives 0.93 * 100 = 93.
                    result.LayingRateActual = dayData[todayBatchDay].BirdCount.Total != 0 ? ((dayData[todayBatchDay]?.EggCounts?.Total) / (decimal)dayData[todayBatchDay].BirdCount.Total) * calculatedAsPercentage ?? 0 : 0;
                    result.EggProductionHenAlive = GetEPHA(prodData, dayData, todayBatchDay);
                    result.EggProductionHenHouse = GetEPHH(prodData, dayData, todayBatchDay);
                }
            }
        }

        /// <summary>
        /// Cumulative eggs per live bird. It recurses backwards one batch day at a time, adding
        /// each day's eggs divided by that day's bird count, so the recursion depth equals the
        /// number of days summed.
        /// </summary>
        private decimal GetEPHA(ProductionData prodData, Dictionary<int, DailyData> dailyDatas, int todayBatchDay)
        {
            // A day missing from the dictionary contributes 0 and ends the recursion, so a gap
            // stops the sum there and earlier days are not counted.
            if (!dailyDatas.ContainsKey(todayBatchDay)) return 0;
            var todayData = dailyDatas[todayBatchDay];
            // The day's bird count is the denominator, which makes this a per-hen-alive figure; a
            // zero count or null egg counts give 0.
            var eggCountToday = todayData.BirdCount.Total != 0 ? (todayData?.EggCounts?.Total) / (decimal)todayData.BirdCount.Total ?? 0 : 0;

            //If it's move in day or clock reset use today value only
            if (todayBatchDay == 0 || todayBatchDay == prodData.RootBatchDay)
            {
                return eggCountToday;
            }

            // Example with RootBatchDay 1 and today 3: day 1 900/1000 = 0.9, day 2 950/990 ≈
            // 0.9596, day 3 940/980 ≈ 0.9592, total ≈ 2.8188.
            return eggCountToday + GetEPHA(prodData, dailyDatas, todayBatchDay - 1);
        }

        /// <summary>
        /// Eggs per hen housed. It sums egg totals over every day in the dictionary (MoveInAge to
        /// today) and divides by the move-in bird count, not by daily live birds.
        /// </summary>
        private decimal GetEPHH(ProductionData prodData, Dictionary<int, DailyData> dayData, int todayBatchDay)
        {
            // Enumerable.Sum skips null values, so days without egg counts add nothing. Example:
            // 2,790 eggs over all days with 1,000 move-in birds gives 2.79. Zero move-in birds
            // gives 0.
            return prodData.MoveInBirds == 0 ? 0 :
                    (dayData.Sum(x => x.Value?.EggCounts?.Total) ?? 0) / (decimal)prodData.MoveInBirds;
        }

        /// <summary>
        /// Builds the WFR list from the daily data, stores it on the result with today's batch day,
        /// then derives the gauge from the stored WaterFeedRatioProperty and the history graph from
        /// the list, the curve profile and the root gender.
        /// </summary>
        private void UpdateWfrResult(HousesPortraitDataLayerCommercial result, ProductionData prodData, ProductionDailyDatas dailyDatas, int todayBatchDay)
        {
            var wfrInfos = GetWfrInfos(prodData, dailyDatas, todayBatchDay);
            result.SetWfr(mAppSettings, wfrInfos, todayBatchDay);
            result.WfrGraph = GetWfrGraph(result.WaterFeedRatioProperty, 3d);
            result.WfrHistoryGraph = GetWfrHistoryGraph(wfrInfos, prodData.MoveInAge, todayBatchDay, prodData.CurveProfileId, prodData.RootGender, 3d);
        }

        /// <summary>
        /// Sets the three curve aims for today's batch day.
        /// </summary>
        private void UpdateLayerCommercialAimResult(HousesPortraitDataLayerCommercial result, List<Data.CurveProfiles.EggValues.CurveEggValue> eggValues, List<Data.CurveProfiles.Liveabilities.CurveLiveability> liveabilitiesValues, int todayBatchDay)
        {
            // The hen-housed aim is read straight from the curve's cumulative column.
            result.EggProductionHenHouseAim = GetEPHHCumAim(eggValues, todayBatchDay);
            result.EggProductionHenAliveAim = GetEPHACumAim(eggValues, liveabilitiesValues, todayBatchDay);
            result.LayingRateAim = GetDailyLayingRate(eggValues, liveabilitiesValues, todayBatchDay);
        }

        /// <summary>
        /// Returns the curve's cumulative eggs per hen housed for this day, or 0 when the curve has
        /// no entry for it.
        /// </summary>
        private decimal GetEPHHCumAim(List<Data.CurveProfiles.EggValues.CurveEggValue> eggValues, int todayBatchDay)
        {
            var val = eggValues.Find(p => p.Day == todayBatchDay);

            if (val != null) return val.EggsPerHenHousedCum;

            return 0;
        }

        /// <summary>
        /// Daily hen-housed aim, taken as the difference of two consecutive cumulative curve
        /// values.
        /// </summary>
        private decimal GetEPHHDailyAim(List<Data.CurveProfiles.EggValues.CurveEggValue> eggValues, int todayBatchDay)
        {
            // example: EPHH Daily Aim
            // Data NOT found for Day 2 -> return (32,783 - 32,783)      - (0 - 0)
            // Data found for Day 3     -> return (34,038.011 - 32,783)  - (32,783 - 0)
            // Final CalculatedDailyEPHHAim -> CalculatedDailyEPHHAim = EggsPerHenHousedCum at Day 3 - EggsPerHenHousedCum at Day 2

            decimal eggsPerHenHousedCumYesterday = 0;
            decimal eggsPerHenHousedCumToday = 0;

            // List.Find returns the first entry whose Day matches; without an entry the value
            // stays 0, so a missing yesterday makes today's full cumulative value the result.
            var eggValueYesterday = eggValues.Find(p => p.Day == todayBatchDay - 1);
            var eggValueToday = eggValues.Find(p => p.Day == todayBatchDay);
            
            if (eggValueYesterday != null)
            {
                eggsPerHenHousedCumYesterday = eggValueYesterday.EggsPerHenHousedCum;
            }

            if (eggValueToday != null)
            {
                eggsPerHenHousedCumToday = eggValueToday.EggsPerHenHousedCum;
            }
           
            return eggsPerHenHousedCumToday - eggsPerHenHousedCumYesterday;
        }

        /// <summary>
        /// Cumulative hen-alive aim. It recurses backwards, adding each day's daily hen-housed aim
        /// divided by that day's liveability.
        /// </summary>
        private decimal GetEPHACumAim(List<Data.CurveProfiles.EggValues.CurveEggValue> eggValues,
                                        List<Data.CurveProfiles.Liveabilities.CurveLiveability> liveabilitiesValues,
                                        int todayBatchDay)
        {
            var liveabilitiesValue = liveabilitiesValues.Find(p => p.Day == todayBatchDay);

            // The first day without a liveability entry contributes 0 and ends the recursion, so
            // only the unbroken run of curve days ending today is summed.
            if (liveabilitiesValue == null) return 0;

            decimal liveability = liveabilitiesValue.Liveability;
            decimal calculatedDailyEPHHAim = GetEPHHDailyAim(eggValues, todayBatchDay);

            // A zero liveability adds 0 for that day but, unlike a missing entry, lets the
            // recursion continue. Example: a daily aim of 0.9 with liveability 0.99 adds ≈ 0.9091,
            // plus the result for the previous day.
            return (liveability != 0 ? calculatedDailyEPHHAim / liveability : 0) + GetEPHACumAim(eggValues, liveabilitiesValues, todayBatchDay - 1);
        }

        /// <summary>
        /// Single-day hen-alive aim: the daily hen-housed aim divided by today's liveability.
        /// </summary>
        private decimal GetEPHADailyAim(List<Data.CurveProfiles.EggValues.CurveEggValue> eggValues, List<Data.CurveProfiles.Liveabilities.CurveLiveability> liveabilitiesValues, int todayBatchDay)
        {
            var liveabilitiesValue = liveabilitiesValues.Find(p => p.Day == todayBatchDay);

            // A missing entry or zero liveability gives 0, which avoids division by zero.
            if (liveabilitiesValue == null || liveabilitiesValue.Liveability == 0) return 0;

            decimal liveability = liveabilitiesValue.Liveability;
            decimal calculatedDailyEPHHAim = GetEPHHDailyAim(eggValues, todayBatchDay);

            return calculatedDailyEPHHAim / liveability;
        }

        /// <summary>
        /// Scales the daily hen-alive aim by 100 so it shares the percentage scale of
        /// LayingRateActual. Example: 0.9 / 0.99 * 100 ≈ 90.91.
        /// </summary>
        private decimal GetDailyLayingRate(List<Data.CurveProfiles.EggValues.CurveEggValue> eggValues, List<Data.CurveProfiles.Liveabilities.CurveLiveability> liveabilitiesValues, int todayBatchDay)
        {
            return GetEPHADailyAim(eggValues, liveabilitiesValues, todayBatchDay) * 100;
        }

        private void UpdateLayerCommercialChartMax(HousesPortraitDataLayerCommercial result, ProductionData prodData)
        {
            // The total-egg chart reaches at least 1.2 eggs per move-in bird. Example: 1,000 birds
            // gives 1,200 unless today's classes A and B add up to more.
            result.Chart1Max = Math.Max(result.EggClassA + result.EggClassB, (decimal)(prodData.MoveInBirds * 1.2));
            // The laying-rate chart never goes below 100, so a full 100 percent rate always fits.
            result.Chart2Max = Math.Max(Math.Max(result.LayingRateAim, result.LayingRateActual), 100);
            // The cumulative chart is the largest of the four cumulative values plus 20 percent
            // headroom; when all are 0 the maximum is 0.
            result.Chart3Max = Math.Max(Math.Max(result.EggProductionHenAlive, result.EggProductionHenHouse), Math.Max(result.EggProductionHenAliveAim, result.EggProductionHenHouseAim)) * 1.2M;
        }

        /// <summary>
        /// Batch figures for one tick window. The batch day comes from startTick, and each measure
        /// prefers raw records in the window, falling back to the daily aggregate stored for the
        /// farm start of that day.
        /// </summary>
        public override HousesDailyBatchByTime GetDailyBatchData(DatabaseUnitOfWork readableDb, ProductionData prodData, long startTick, long endTick)
        {
            var batchDay = mProductionHelper.GetBatchDayFromTick(prodData, startTick);
            var result = new HousesDailyBatchByTime
            {
                BatchName = prodData.Name,
            };

            // Windows before the move-in age return only the batch name; BatchDay and every
            // measure stay unset.
            if (batchDay >= prodData.MoveInAge)
            {
                result.BatchDay = batchDay;

                // Aggregate lookups are keyed on the start-of-day tick of startTick, so any window
                // within one farm day falls back to the same aggregate row.
                var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(startTick);

                // The bird count is taken at the end of the window and is the divisor for the raw
                // per-bird feed and water values.
                var birdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick);
                var deadBirds = mDeadBirdManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                // Dead birds come only from raw records and have no aggregate fallback.
                result.DeadBirds = mProductionHelper.GetTotalDeadBird(deadBirds);

                // Each measure first runs a query to test for raw rows and then a second fetch to
                // load them, so both reads hit the database.
                if (mFeedConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var feeds = mFeedConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.FeedConsumption = mProductionHelper.GetTotalFeedConsumptionPerBird(feeds, birdCount.Total);
                }
                else if (mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                {
                    // The aggregate value is used as stored, without dividing by the bird count as
                    // the raw path does.
                    var feedConsumption = mFeedAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
                    result.FeedConsumption = feedConsumption.Sum;
                }

                // Raw humidity in the window is averaged; without it, the aggregate row whose
                // FromTick-ToTick range contains the start of day and whose SensorPlacement is 4
                // is used.
                if (mHumidityManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var humidities = mHumidityManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Humidity = mProductionHelper.GetAverageHumidity(humidities);
                }
                else if (mHumidityAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId 
                && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4).Any())
                {
                    // The same filter is run again to load the row that the Any check found.
                    var humidityBatchDay = mHumidityAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId 
                                                                                                && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4).FirstOrDefault();
                    result.Humidity = humidityBatchDay.Avg;
                }

                // Temperature follows the same pattern as humidity, including the SensorPlacement
                // 4 filter on the aggregate fallback.
                if (mTemperatureManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var temperatures = mTemperatureManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Temperature = mProductionHelper.GetAverageTemperature(temperatures);
                }

                else if (mTemperatureAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId
                && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4).Any())
                {
                    var tempBatchDay = mTemperatureAggrManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId 
                                                                                                && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == 4).FirstOrDefault();
                    result.Temperature = tempBatchDay.Avg;
                }

                // Raw water is converted per bird; the aggregate fallback Sum is used as stored.
                if (mWaterConsumptionManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var waters = mWaterConsumptionManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.WaterConsumption = mProductionHelper.GetTotalWaterConsumptionPerBird(waters, birdCount.Total);
                }
                else if (mWaterAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                {
                    var waters = mWaterAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();                    
                    result.WaterConsumption = waters.Sum;
                }

                // Raw weights are averaged; otherwise the aggregate Avg for the start of day is
                // used.
                if (mWeightManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var weights = mWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.Weight = mProductionHelper.GetAverageWeight(weights);
                }
                else if (mWeightAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                {
                    var weightBatchDay = mWeightAggrManager.GetDataByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
                    result.Weight = weightBatchDay.Avg;
                }

                // Raw egg counts are totalled; otherwise the aggregate Sum for the start of day is
                // used.
                if (mEggCountManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                {
                    var eggCounts = mEggCountManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                    result.TotalEggCount = mProductionHelper.GetTotalEggCount(eggCounts);
                }
                else if (mEggCountAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).Any())
                {
                    var eggCountBatchday = mEggCountAggrManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfBatchDay).FirstOrDefault();
                    result.TotalEggCount = eggCountBatchday.Sum;
                }

                // Egg weight has no aggregate fallback and is always averaged from raw records in
                // the window.
                var eggWeights = mEggWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                result.EggWeight = mProductionHelper.GetAverageEggWeight(eggWeights);
            }
            
            return result;
        }
    }
}
