/*
 * Builds the egg-count landscape graph for one production and runs it as a scheduled task on a
 * readable database unit of work. GetData works out today's batch day and takes the precision from
 * a TotalEggCountProperty's metadata. It loads the curve egg values for the production's curve
 * profile, then hands all of this to GenerateGraphSeries. That method walks every batch day from
 * RootBatchDay to MaxBatchDay plus MoveInAge. For each day up to today it produces Class A, Class
 * B and aggregated-total points, and it produces an aim point for every day in the range.
 * Subclasses choose the egg-count record type and its manager, and they can override the virtual
 * per-day builders.
 */
using MILEZO.MOB.Core.Connection;
using System;
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;
using System.Threading.Tasks;
using MOB.Common.TaskAction;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts.Properties;
using MILEZO.MOB.Data.Property;
using OxyPlot;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Landscape
{
    /// <summary>
    /// TData must be an egg-count record type that can be constructed without arguments, and
    /// TDataManager must be the daily-input manager for that same type.
    /// </summary>
    public abstract class BaseEggCountLandscapeController<TData, TDataManager>
        : BaseDailyInputLandscapeController
        where TData : class, IEggCount, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {

        #region Attributes

        protected readonly IDatabaseService mDbService;
        protected readonly TDataManager mEggCountManager;
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly FarmTimeZoneHelper mTimezoneHelper;
        protected readonly CurveEggValueManager mCurveEggValueManager;
        protected readonly LocationEggCountDailyAggrManager mAggregateManager;

        #endregion

        #region Public Methods

        public override string GetTitle()
        {
            return ProductionsStrings.DailyInput_EggCount_Title;
        }

        #endregion

        #region Constructors

        public BaseEggCountLandscapeController(
            ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager,
            IDatabaseService dbService,
            TDataManager eggCountManager,
            ProductionsHelper productionHelper,
            FarmTimeZoneHelper timezoneHelper,
            CurveEggValueManager curveEggValueManager,
            LocationEggCountDailyAggrManager aggrManager)
            : base(schedulerProvider, connectionManager)
        {
            this.mDbService = dbService;
            this.mEggCountManager = eggCountManager;
            this.mProductionHelper = productionHelper;
            this.mTimezoneHelper = timezoneHelper;
            this.mCurveEggValueManager = curveEggValueManager;
            this.mAggregateManager = aggrManager;
        }

        #endregion

        #region Main Func

        /// <summary>
        /// The body runs through PerformTask, and the unit of work is disposed once the graph data
        /// has been packaged.
        /// </summary>
        public override Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData)
        {
            return PerformTask("BaseEggCountLandscapeController.GetData", (ct) =>
            {
                using (DatabaseUnitOfWork readableDb = this.mDbService.CreateReadable())
                {
                    // Today's batch day is computed from the current UTC time. Days after it get
                    // no actual points.
                    int day = this.mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);

                    TotalEggCountProperty<TData> metadata = new TotalEggCountProperty<TData>();
                    // The property is created and initialized only to read its metadata precision.
                    // That precision is applied to all four series.
                    metadata.Initialize();

                    int precision = metadata.Metadata.Precision;

                    // The upper bound is the end of the current farm day.
                    long endTick = this.mTimezoneHelper.GetUtcEndOfDayTick(DateTime.UtcNow.Ticks);

                    var datas = this.mEggCountManager.GetDataByTickRange(
                        readableDb,
                        prodData.LocationId,
                        prodData.MoveInTick,
                        endTick);

                    // The curve egg values are loaded once and reused for every day's aim point.
                    var curveEggs = this.mCurveEggValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);

                    List<GraphSeries> graphSeries = this.GenerateGraphSeries(curveEggs, readableDb, prodData, day, precision);
                    GraphData graphData = this.GetGraphData(
                        ProductionsStrings.DailyInput_Today,
                        ProductionsStrings.DailyInput_BatchDay,
                        ProductionsStrings.DailyInput_EggCount_Title,
                        this.BatchDayMetadata,
                        metadata.Metadata,
                        day,
                        graphSeries);

                    return this.PackageTaskResult(graphData);
                }
            });
        }

        /// <summary>
        /// Generates the graph series.
        /// </summary>
        /// <returns>The graph series.</returns>
        /// <param name="curveEggs">Curve egg values.</param>
        /// <param name="readableDb">Readable database.</param>
        /// <param name="prodData">Production data.</param>
        /// <param name="batchDay">Batch day.</param>
        /// <param name="precision">Precision.</param>
        protected virtual List<GraphSeries> GenerateGraphSeries(List<CurveEggValue> curveEggs, DatabaseUnitOfWork readableDb, ProductionData prodData, int batchDay, int precision)
        {
            var dataList1 = new List<IGraphSeriesData>();
            var dataList2 = new List<IGraphSeriesData>();
            var dataList3 = new List<IGraphSeriesData>();
            var dataList4 = new List<IGraphSeriesData>();
            // The loop covers RootBatchDay through MaxBatchDay plus MoveInAge inclusive. For
            // example, with a root of 0, a maximum of 70 and a move-in age of 18, it visits days 0
            // to 88.
            for (int i = prodData.MaxBatchDay + prodData.MoveInAge, j = prodData.RootBatchDay; j <= i; j++)
            {
                long dayStartTick = this.mProductionHelper.GetBatchDayStartTick(prodData, j);
                long dayEndTick = this.mProductionHelper.GetBatchDayEndTick(prodData, j);

                // Only days up to and including today get actual points, so the actual lines stop
                // at today while the aim line continues.
                if (j <= batchDay)
                {
                    // A day that starts before the root activity is cut off at RootActivityTick,
                    // so records from before the root activity are ignored.
                    long startOfDayTick = dayStartTick < prodData.RootActivityTick ? prodData.RootActivityTick : dayStartTick;
                    long endOfDayTick = dayEndTick;

                    var currentDayQuery = this.mEggCountManager.GetDataQueryByTickRange(
                        readableDb,
                        prodData.LocationId,
                        startOfDayTick,
                        endOfDayTick);

                    // The query only checks whether any raw record exists before the full list for
                    // that day is loaded.
                    if (currentDayQuery.Any())
                    {
                        var datas = this.mEggCountManager.GetDataByTickRange(
                            readableDb,
                            prodData.LocationId,
                            startOfDayTick,
                            endOfDayTick);

                        // Class A and Class B points are added only when the builders return one.
                        // The shown builders always return a point.
                        GraphSeriesPoint series1 = this.CreateClassAGraphDayData(datas, prodData, j, dayStartTick, dayEndTick);
                        if (series1 != null)
                        {
                            dataList1.Add(series1);
                        }

                        GraphSeriesPoint series2 = this.CreateClassBGraphDayData(datas, prodData, j, dayStartTick, dayEndTick);
                        if (series2 != null)
                        {
                            dataList2.Add(series2);
                        }

                        // When raw records exist for a day, the aggregated series gets a 0 for
                        // that day, so the two sources are not counted twice.
                        dataList3.Add(new GraphSeriesPoint(j, 0));
                    }
                    else
                    {
                        // With no raw records, the lookup falls back to the daily aggregate that
                        // is keyed by the start of the farm day.
                        long todayTick = this.mTimezoneHelper.GetUtcStartOfDayTick(startOfDayTick);
                        var aggregatedQuery = this.mAggregateManager.GetDataQueryByTick(readableDb, prodData.LocationId, todayTick);

                        if (aggregatedQuery.Any())
                        {
                            // Class A and Class B are set to 0 for that day, and only the
                            // aggregated series carries the total.
                            LocationEggCountDailyAggr aggregatedData = this.mAggregateManager.GetDataByTick(readableDb, prodData.LocationId, todayTick).FirstOrDefault();

                            dataList1.Add(new GraphSeriesPoint(j, 0));
                            dataList2.Add(new GraphSeriesPoint(j, 0));
                            // A null Sum is plotted as 0.
                            dataList3.Add(this.CreateActualAggrGraphDayData(aggregatedData.Sum ?? 0, j));
                        }
                        else
                        {
                            // With neither raw nor aggregated data, all three actual series still
                            // get a 0, so every elapsed day has a point.
                            dataList1.Add(new GraphSeriesPoint(j, 0));
                            dataList2.Add(new GraphSeriesPoint(j, 0));
                            dataList3.Add(new GraphSeriesPoint(j, 0));
                        }
                    }
                }

                // The aim is built for every day in the range, including future days, and is
                // skipped when the builder returns null.
                GraphSeriesPoint series4 = this.CreateAimGraphDayData(curveEggs, prodData, j, dayStartTick, dayEndTick);
                if (series4 != null)
                {
                    dataList4.Add(series4);
                }
            }

            // The series are kept in this order: Class A, Class B, aggregated total, then the
            // dashed aim line.
            List<GraphSeries> seriesList = new List<GraphSeries>()
            {
                InitGraphSeries(ProductionsStrings.DailyInput_ClassA, GraphData.LineType.ActualLine1, precision, dataList1),
                InitGraphSeries(ProductionsStrings.DailyInput_ClassB, GraphData.LineType.ActualLine2, precision, dataList2),
                InitGraphSeries(ProductionsStrings.DailyInput_Aggr_EggCount, GraphData.LineType.ActualLine3, precision, dataList3),
                InitAimGraphSeries(ProductionsStrings.DailyInput_Aim, GraphData.LineType.AimLine1, precision, dataList4)
            };

            return seriesList;
        }

        /// <summary>
        /// Creates the class a graph day data.
        /// </summary>
        /// <returns>The class a graph day data.</returns>
        /// <param name="datas">Datas.</param>
        /// <param name="prodData">Production data.</param>
        /// <param name="day">Date.</param>
        /// <param name="startOfDayTick">Start of day tick.</param>
        /// <param name="endOfDayTick">End of day tick.</param>
        protected virtual GraphSeriesPoint CreateClassAGraphDayData(List<TData> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // Records are filtered again to the day's bounds, and the helper sums their Class A
            // counts. A null total is plotted as 0.
            var eggCount = this.mProductionHelper
                .GetTotalClassAEggCount(datas.Where((TData x) => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick));

            return new GraphSeriesPoint(day, (double)(eggCount ?? 0));
        }

        /// <summary>
        /// Creates the class b graph day data.
        /// </summary>
        /// <returns>The class b graph day data.</returns>
        /// <param name="datas">Datas.</param>
        /// <param name="prodData">Production data.</param>
        /// <param name="day">Date.</param>
        /// <param name="startOfDayTick">Start of day tick.</param>
        /// <param name="endOfDayTick">End of day tick.</param>
        protected virtual GraphSeriesPoint CreateClassBGraphDayData(List<TData> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // This is the same filtering and zero fallback as for Class A, applied to the Class B
            // total.
            var eggCount = this.mProductionHelper
                                  .GetTotalClassBEggCount(datas.Where((x) => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick));

            return new GraphSeriesPoint(day, (double)(eggCount ?? 0));
        }

        protected virtual GraphSeriesPoint CreateActualAggrGraphDayData(decimal? data, int day)
        {
            // The value is read with Value, so callers pass a non-null amount, as the caller above
            // does with its 0 fallback.
            return new GraphSeriesPoint(day, (double)data.Value);
        }

        /// <summary>
        /// Creates the aim graph day data.
        /// </summary>
        /// <returns>The aim graph day data.</returns>
        /// <param name="curveEggs">Curve egg values.</param>
        /// <param name="prodData">Production data.</param>
        /// <param name="day">Day.</param>
        /// <param name="startOfDayTick">Start of day tick.</param>
        /// <param name="endOfDayTick">End of day tick.</param>
        protected virtual GraphSeriesPoint CreateAimGraphDayData(List<CurveEggValue> curveEggs, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            // The daily aim is the increase in cumulative eggs per hen housed from the previous
            // curve day, multiplied by the moved-in birds. For example, 50.3 on day 100 and 49.6
            // on day 99 give 0.7, and with 10000 birds that is 7000.
            var start = curveEggs.FirstOrDefault(i => i.Day == day);
            var previousDay = curveEggs.FirstOrDefault(i => i.Day == day - 1);
            if (start != null)
            {
                // A missing previous day counts as 0, so the whole cumulative value becomes that
                // day's increase.
                var diff = start.EggsPerHenHousedCum - (previousDay?.EggsPerHenHousedCum ?? 0);
                // A negative increase, or a day that is not in the curve, returns null, and the
                // day is left out of the aim line instead of being drawn as 0.
                if (diff >= 0)
                {
                    var data = diff * prodData.MoveInBirds;
                    return new GraphSeriesPoint(day, data < 0 ? 0 : (double)data);
                }
            }

            return null;
        }

        /// <summary>
        /// Actual series are drawn as solid lines with DrawBrokenLine set.
        /// </summary>
        protected GraphSeries InitGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas)
        {
            return new GraphSeries()
            {
                Title = title,
                LineType = lineType,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas,
                DrawBrokenLine = true
            };
        }

        /// <summary>
        /// The aim series is dashed and does not set DrawBrokenLine.
        /// </summary>
        protected GraphSeries InitAimGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas)
        {
            return new GraphSeries()
            {
                Title = title,
                LineType = lineType,
                LineStyle = LineStyle.Dash,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas
            };
        }
        #endregion
    }
}
