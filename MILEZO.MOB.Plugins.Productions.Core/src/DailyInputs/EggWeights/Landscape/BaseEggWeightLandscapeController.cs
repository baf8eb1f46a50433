/*
 * Builds the landscape egg-weight chart for a production. GetData opens a readable database unit
 * of work, works out today's batch day, loads raw egg-weight records from move-in to the end of
 * today along with the curve profile's egg values, and hands them to GenerateGraphSeries. That
 * method walks every batch day of the production. It asks CreateActualGraphDayData for a measured
 * point on each day up to today and CreateAimGraphDayData for a curve point on every day. It then
 * wraps the two lists as a solid actual series and a dashed aim series. Subclasses fix the record
 * and manager types and may override the virtual steps.
 */
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Landscape
{
    public abstract class BaseEggWeightLandscapeController<TData, TDataManager> : BaseDailyInputLandscapeController
        where TData : class, Data.Productions.Common.Inputs.Raw.EggWeights.IEggWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        /// <summary>
        /// The constructor sets these collaborators once, and GetData and the per-day helpers share
        /// them; each GetData call uses the database service only to open one readable unit of
        /// work.
        /// </summary>
        protected readonly IDatabaseService mDbService;
        protected readonly ApplicationSettings mAppSettings;
        protected readonly TDataManager mEggWeightManager;
        protected readonly CurveEggValueManager mCurveEggValueManager;
        protected readonly FarmTimeZoneHelper mTimezoneHelper;
        protected readonly ProductionsHelper mProductionHelper;

        public override string GetTitle()
        {
            return Resources.ProductionsStrings.DailyInput_EggWeight_Title;
        }

        public BaseEggWeightLandscapeController(ITaskSchedulerProvider schedulerProvider,
            MILEZO.MOB.Core.Connection.ConnectionManager connectionManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            TDataManager eggWeightManager,
            CurveEggValueManager curveEggValueManager,
            FarmTimeZoneHelper timezoneHelper,
            ProductionsHelper productionHelper) : base(schedulerProvider, connectionManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mEggWeightManager = eggWeightManager;
            mCurveEggValueManager = curveEggValueManager;
            mTimezoneHelper = timezoneHelper;
            mProductionHelper = productionHelper;
        }

        public override Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData)
        {
            return PerformTask("BaseEggWeightLandscapeController.GetData", ct =>
            {
                // The unit of work is disposed when the task body returns, after all reads and
                // graph building are done.
                using (var readableDb = mDbService.CreateReadable())
                {
                    // Today's batch day is the cut-off: actual points are plotted only up to it,
                    // and GetGraphData receives it to mark today on the chart.
                    int batchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);
                    // This property has no Obj and is initialized here only to supply the
                    // precision and the metadata passed to GetGraphData.
                    AvgEggWeightProperty<TData> prop = new AvgEggWeightProperty<TData>(mAppSettings);
                    prop.Initialize();

                    int precision = prop.Metadata.Precision;
                    // Records are loaded from the move-in tick through the end of the current day,
                    // so an entry dated later today is still included.
                    long maxTimestamp = mTimezoneHelper.GetUtcEndOfDayTick(DateTime.UtcNow.Ticks);

                    // DailyActual
                    List<TData> datas = mEggWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, prodData.MoveInTick, maxTimestamp);
                    List<Data.CurveProfiles.EggValues.CurveEggValue> curveEggValues = mCurveEggValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);

                    List<GraphSeries> graphListSeries = GenerateGraphSeries(datas, curveEggValues, readableDb, prodData, batchDay, precision);

                    GraphData graphData = GetGraphData(Resources.ProductionsStrings.DailyInput_Today, Resources.ProductionsStrings.DailyInput_BatchDay,
                        Resources.ProductionsStrings.DailyInput_EggWeight_Title, BatchDayMetadata, prop.Metadata, batchDay, graphListSeries);

                    return PackageTaskResult(graphData);
                }
            });
        }

        protected virtual List<GraphSeries> GenerateGraphSeries(List<TData> datas, List<Data.CurveProfiles.EggValues.CurveEggValue> curveEggValues, 
            DatabaseUnitOfWork readableDb, ProductionData prodData, int batchDay, int precision)
        {
            List<IGraphSeriesData> actualGraphDatas = new List<IGraphSeriesData>();
            List<IGraphSeriesData> aimGraphDatas = new List<IGraphSeriesData>();

            // The x range runs from RootBatchDay to MaxBatchDay plus MoveInAge, inclusive; e.g.
            // MaxBatchDay 70 with MoveInAge 18 ends at day 88.
            int endingBatchDay = prodData.MaxBatchDay + prodData.MoveInAge;

            for (int day = prodData.RootBatchDay; day <= endingBatchDay; day++)
            {
                long startOfDayTick = mProductionHelper.GetBatchDayStartTick(prodData, day);
                long endOfDayTick = mProductionHelper.GetBatchDayEndTick(prodData, day);

                if (day <= batchDay)
                {
                    // When there are no records at all in the loaded range, each day up to today
                    // is plotted as 0 instead of being looked up.
                    if (datas.Count > 0)
                    {
                        GraphSeriesPoint actualDayData = CreateActualGraphDayData(datas, prodData, day, startOfDayTick, endOfDayTick);

                        if (actualDayData != null)
                        {
                            actualGraphDatas.Add(actualDayData);
                        }
                    }
                    else
                    {
                        actualGraphDatas.Add(new GraphSeriesPoint(day, 0));
                    }
                }

                // Aim points are computed for future days too, so the aim line runs past today;
                // days without a usable curve entry are left out.
                GraphSeriesPoint aimDayData = CreateAimGraphDayData(curveEggValues, prodData, day, startOfDayTick, endOfDayTick);

                if (aimDayData != null)
                {
                    aimGraphDatas.Add(aimDayData);
                }
            }

            List<GraphSeries> graphListSeries = new List<GraphSeries>()
            {
                InitGraphSeries(Resources.ProductionsStrings.DailyInput_Actual, GraphData.LineType.ActualLine1, precision, actualGraphDatas, false),
                InitAimGraphSeries(Resources.ProductionsStrings.DailyInput_Aim, GraphData.LineType.AimLine1, precision, aimGraphDatas),
            };

            return graphListSeries;
        }

        /// <summary>
        /// Sums NumOfWeighedEggs and TotalWeight over the records whose ActivityTick lies inside
        /// the day, with both bounds inclusive, and lets AvgEggWeightProperty derive the plotted
        /// value from those totals.
        /// </summary>
        protected virtual GraphSeriesPoint CreateActualGraphDayData(List<TData> datas, ProductionData prodData, int day, 
            long startOfDayTick, long endOfDayTick)
        {
            IEnumerable<TData> filteredData = datas.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick);

            // Weighted Eggs
            IEnumerable<TData> weightEggsData = filteredData.Where(p => p.NumOfWeighedEggs.HasValue);
            // Each sum is null rather than 0 when no record of the day has that field; e.g.
            // records of 30 eggs/1.8 and 30 eggs/1.9 give sums of 60 and 3.7.
            int? totalWeighedEggCount = weightEggsData.Any() ? weightEggsData.Sum(d => d.NumOfWeighedEggs.Value) : (int?)null;

            IEnumerable<TData> totalWeatData = filteredData.Where(p => p.TotalWeight.HasValue);
            decimal? totalWeatCount = totalWeatData.Any() ? totalWeatData.Sum(d => d.TotalWeight.Value) : (decimal?)null;

            IEnumerable<TData> filtered1 = datas.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick);
            mProductionHelper.GetAverageEggWeight<TData>(filtered1);

            // A synthetic record carrying only the daily sums is wrapped in EggWeightData, so the
            // same property logic used elsewhere produces the day's converted value.
            TData avgEggWeight = new TData()
            {
                NumOfWeighedEggs = totalWeighedEggCount,
                TotalWeight = totalWeatCount
            };

            EggWeightData<TData> EggWeightData = new EggWeightData<TData>();
            EggWeightData.ModelData.Model = avgEggWeight;

            AvgEggWeightProperty<TData> dataPoint = new AvgEggWeightProperty<TData>(mAppSettings);
            dataPoint.Obj = EggWeightData;
            dataPoint.Initialize();

            return new GraphSeriesPoint(day, (double)dataPoint.SafeConvertedNumericValue);
        }

        protected virtual GraphSeriesPoint CreateAimGraphDayData(List<Data.CurveProfiles.EggValues.CurveEggValue> curveEggValues, ProductionData prodData, int day, 
            long startOfDayTick, long endOfDayTick)
        {
            // The aim comes from the daily change in two cumulative curve columns, so this day and
            // the previous day must both have entries; the first curve day therefore gets no
            // point.
            Data.CurveProfiles.EggValues.CurveEggValue aimData = curveEggValues.FirstOrDefault(i => i.Day == day);
            Data.CurveProfiles.EggValues.CurveEggValue prevDayAimData = curveEggValues.FirstOrDefault(i => i.Day == day - 1);

            EggWeightAimProperty<TData> avgEw = new EggWeightAimProperty<TData>(mAppSettings);
            avgEw.Obj = new EggWeightData<TData>();

            if (prevDayAimData != null && aimData != null)
            {
                decimal cumEggMassDiff = aimData.EggMassCum - prevDayAimData.EggMassCum;
                decimal eggProdHenHoused = aimData.EggsPerHenHousedCum - prevDayAimData.EggsPerHenHousedCum;

                // Both differences must be positive, which also rules out dividing by zero.
                // Example: EggMassCum going from 120.0 to 121.8 and EggsPerHenHousedCum going from
                // 2.00 to 2.03 give 1.8 / 0.03 = 60.
                if (cumEggMassDiff > 0 && eggProdHenHoused > 0)
                {
                    avgEw.NumericValue = cumEggMassDiff / eggProdHenHoused;
                    avgEw.Initialize();
                    return new GraphSeriesPoint(day, (double)avgEw.SafeConvertedNumericValue);
                }
            }

            return null;
        }


        /// <summary>
        /// Builds the series for measured values: a solid line of thickness 2, where the caller
        /// chooses whether gaps are drawn as a broken line; the actual series passes false.
        /// </summary>
        protected GraphSeries InitGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas, bool drawBrokenLine)
        {
            return new GraphSeries
            {
                Title = title,
                LineType = lineType,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas,
                DrawBrokenLine = drawBrokenLine
            };
        }

        /// <summary>
        /// Uses the same settings as InitGraphSeries but draws a dashed line through OxyPlot's line
        /// style, and leaves DrawBrokenLine at its default.
        /// </summary>
        protected GraphSeries InitAimGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas)
        {
            return new GraphSeries
            {
                Title = title,
                LineType = lineType,
                LineStyle = OxyPlot.LineStyle.Dash,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas
            };
        }
    }
}
