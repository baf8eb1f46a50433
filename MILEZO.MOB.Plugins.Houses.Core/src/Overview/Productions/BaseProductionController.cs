/*
 * Shared base for house production controllers. It holds the curve feed, curve water and location
 * managers and a database service, and each subclass supplies GetDataAsync. The helpers find the
 * last curve day for a profile, turn per-location daily feed and water data into WFR results by
 * walking move records in batch-day order, and build a single-bar "today" graph and a history
 * graph from those results. GetCurveDailyGoalMaxDay and IsBFNIntegrated open and dispose their own
 * readable unit of work instead of using a caller's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.Wfr;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Property.Wfr;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Productions
{
    public abstract class BaseProductionController
    {
        protected const int MIN_PEF_DAY = 7;
        /// <summary>
        /// Compile-time switch for the per-day debug logging in GetWfrInfos; while false, nothing
        /// is logged.
        /// </summary>
        protected static readonly bool DEBUG = false;

        protected readonly CurveFeedManager mCurveFeedManager = null;
        protected readonly CurveFeedValueManager mCurveFeedValueManager = null;
        protected readonly CurveWaterValueManager mCurveWaterValueManager = null;
        protected readonly IDatabaseService mDbService = null;
        protected readonly LocationManager mLocationManager = null;

        protected BaseProductionController(CurveFeedManager curveFeedManager, CurveFeedValueManager curveFeedValueManager, CurveWaterValueManager curveWaterValueManager, LocationManager locationManager, IDatabaseService dbService)
        {
            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
            mCurveWaterValueManager = curveWaterValueManager;
            mLocationManager = locationManager;
            mDbService = dbService;
        }

        public abstract HousesPortraitDataBase GetDataAsync(DatabaseUnitOfWork readableDb, Location location, CancellationToken ct);

        /// <summary>
        /// WFR 기준 그래프에 표시할 Max Day를 가져옴
        /// </summary>
        protected virtual int GetCurveDailyGoalMaxDay(string curveProfileId, Gender gender)
        {
            // The unit of work exists only for these two queries and is disposed before returning.
            using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
            {
                int maxCurveFeedDay = 0;
                // Sorts the profile's feed values by Day descending and takes the first, so this
                // is the highest feed day; an empty result leaves the day at 0.
                CurveFeedValue maxCurveFeedValue = mCurveFeedValueManager
                                            .GetDataByProfileAndDayRange(unitOfWork, curveProfileId)
                                            .OrderByDescending(x => x.Day)
                                            .FirstOrDefault();
                if(maxCurveFeedValue != null)
                {
                    maxCurveFeedDay = maxCurveFeedValue.Day;
                }

                int maxCurveWaterDay = 0;
                CurveWaterValue maxCurveWaterValue = mCurveWaterValueManager
                                            .GetDataByProfileAndDayRange(unitOfWork, curveProfileId)
                                            .OrderByDescending(x => x.Day)
                                            .FirstOrDefault();
                if(maxCurveWaterValue != null)
                {
                    maxCurveWaterDay = maxCurveWaterValue.Day;
                }

                // Takes the later of the two curves; for example, feed up to day 42 and water up
                // to day 45 gives 45, and a profile with neither gives 0.
                return Math.Max(maxCurveFeedDay, maxCurveWaterDay);
            }
        }

        protected List<WfrData> GetWfrInfos(ProductionData prodData, ProductionDailyDatas productionDailyDatas, int targetBatchDay)
        {
            List<WfrRequestArg> wfrRequestArgs = new List<WfrRequestArg>();

            int moveInAge = prodData.MoveInAge;
            int todayBatchDay = targetBatchDay;
            
            // MoveInfos는 애초에 정렬되어 있지만 혹시 모르니
            foreach (MoveInfo moveInfo in productionDailyDatas.MoveInfos.MoveInfos.OrderBy(x => x.FromBatchDay).ThenBy(x => x.ToBatchDay))
            {
                int batchDay = moveInfo.FromBatchDay;
                // Walks the days forward from the move's FromBatchDay and stops at the first day
                // that fails any bound. For example, with move-in age 3, a move covering days 5 to
                // 20 and target day 12, days 5 through 12 are processed.
                while (moveInAge <= batchDay && moveInfo.FromBatchDay <= batchDay && batchDay <= moveInfo.ToBatchDay && batchDay <= todayBatchDay)
                {
                    // Each day in the walked range must have an entry in that location's daily
                    // dictionary, because the dictionary indexer throws for a missing key.
                    Dictionary<int, DailyData> dailyData = productionDailyDatas.Datas[moveInfo.LocationId];
                    // Both consumptions are the per-bird total multiplied by the bird count total,
                    // giving the flock total. A null BirdCount makes the product null through the
                    // null-conditional access.
                    WfrRequestArg wfrRequestArg = new WfrRequestArg
                    {
                        DayOffset = batchDay,
                        FeedConsumptionPerAnimal = dailyData[batchDay].FeedConsumptionPerBird.Total * dailyData[batchDay].BirdCount?.Total,
                        WaterConsumptionPerAnimal = dailyData[batchDay].WaterConsumptionPerBird.Total * dailyData[batchDay].BirdCount?.Total
                    };
                    // Keeps at most one argument per day. When move ranges overlap, the move
                    // processed later in the FromBatchDay, ToBatchDay order replaces the earlier
                    // entry for that day.
                    wfrRequestArgs.RemoveAll(x => x.DayOffset == batchDay);
                    wfrRequestArgs.Add(wfrRequestArg);
                    if (DEBUG) { D.LogD("BatchDay: {0}, {1}, {2}", batchDay, dailyData[batchDay].FeedConsumptionPerBird.Total, dailyData[batchDay].WaterConsumptionPerBird.Total); }

                    ++batchDay;
                }
            }

            // The collected arguments go to WfrCalculation.GetWfr, and the result is materialized
            // into a list.
            return WfrCalculation.GetWfr(wfrRequestArgs).ToList();
        }

        protected GraphData GetWfrGraph(WaterFeedRatioProperty wfrRationProperty, double maxValue)
        {
            List<IGraphSeriesData> values = new List<IGraphSeriesData>
            {
                new GraphSeriesData((double)wfrRationProperty.SafeConvertedNumericValue)
            };

            // The axis spans the bar's value or the caller's maxValue, whichever is larger; a
            // value of 1.8 with maxValue 2.5 gives an axis maximum of 2.5.
            double maxWfrRationValue = values.Any() ? Math.Max(values.Max(x => x.Value), maxValue) : maxValue;

            GraphData wfrData = new GraphData
            {
                Title = HousesStrings.Houses_Today,
                XAxisMinimum = 0,
                XAxisMaximum = maxWfrRationValue,
                XAxisPrecision = wfrRationProperty.Metadata.Precision,
            };
            wfrData.Series.AddRange(new List<GraphSeries> { new GraphSeries(string.Empty, values, BarType.Actual) });

            return wfrData;
        }

        protected GraphData GetWfrHistoryGraph(List<WfrData> wfrData, int moveInAge, int todayBatchDay, string curveProfileId, Gender gender, double maxValue)
        {
            // One property instance is reused for every point. Obj is reassigned and Initialize is
            // called before each read of SafeConvertedNumericValue.
            WaterFeedRatioProperty wfrRationProperty = new WaterFeedRatioProperty();
            List<IGraphSeriesData> values = new List<IGraphSeriesData>();

            for (int i = 0; i < wfrData.Count; ++i)
            {
                WfrData data = wfrData[i];
                wfrRationProperty.Obj = data;
                wfrRationProperty.Initialize();
                values.Add(new GraphSeriesPoint(data.DayOffset, (double)wfrRationProperty.SafeConvertedNumericValue));
            }

            // The X axis runs from the move-in age to the given batch day, whatever days the
            // points cover.
            int maxDay = todayBatchDay;
            
            // Picks the larger of the highest point and maxValue, then adds 20% headroom. A peak
            // of 2.0 with maxValue 1.5 gives 2.4, and no points gives maxValue times 1.2.
            double maxWfrRationValue = values.Any() ? Math.Max(values.Max(x => x.Y), maxValue) : maxValue;
            maxWfrRationValue *= 1.2; // 20% 더 그래프 높여준다

            GraphData graphData = new GraphData
            {
                Title = string.Format(HousesStrings.Houses_OverPeriod, moveInAge, todayBatchDay),
                XAxisMinimum = moveInAge,
                XAxisMaximum = maxDay,
                YAxisMinimum = 0,
                YAxisMaximum = maxWfrRationValue
            };
            graphData.Series.AddRange(new List<GraphSeries> { new GraphSeries(string.Empty, values, BarType.None) });

            return graphData;
        }

        /// <summary>
        /// Opens a short-lived readable unit of work and passes the BFN-connection check to the
        /// location manager.
        /// </summary>
        protected bool IsBFNIntegrated(string locationId)
        {
            using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
            {
                return mLocationManager.IsLocationHasBFNConnect(unitOfWork, locationId);
            }
        }

        /// <summary>
        /// The default implementation returns null, so callers must handle null unless a subclass
        /// overrides it.
        /// </summary>
        public virtual HousesDailyBatchByTime GetDailyBatchData(DatabaseUnitOfWork readableDb, ProductionData prodData, long startTick, long endTick)
        {
            return null;
        }
    }
}
