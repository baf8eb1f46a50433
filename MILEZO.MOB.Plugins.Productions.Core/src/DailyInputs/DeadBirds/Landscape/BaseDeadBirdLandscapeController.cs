/*
 * Builds the landscape graph of daily dead-bird counts for one production, alongside an aim line
 * derived from the liveability curve. GetData reads the dead-bird records from move-in through the
 * end of today, plus the curve for the production's profile. GenerateGraphSeries then walks every
 * batch day and collects actual points up to today and aim points for the whole range. The per-day
 * point builders are virtual, so species subclasses decide whether male and female lines exist.
 * The base male and female builders return null, so unless they are overridden only a single
 * actual line and the aim line are drawn.
 */
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MOB.Common.DB;
using OxyPlot;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Plugins.Productions.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Landscape
{
    public abstract class BaseDeadBirdLandscapeController<TData, TDataManager> : BaseDailyInputLandscapeController
        where TData : class, IDeadBird, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        protected readonly IDatabaseService mDbService;
        protected readonly TDataManager mDeadBirdManager;
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly FarmTimeZoneHelper mTimezoneHelper;
        protected readonly CurveLiveabilityManager mCurveLiveabilityManager;

        public override string GetTitle()
        {
            return ProductionsStrings.DailyInput_DeadBird_Title;
        }

        public BaseDeadBirdLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager, IDatabaseService dbService,
            TDataManager deadBirdManager, ProductionsHelper productionHelper, FarmTimeZoneHelper timezoneHelper, CurveLiveabilityManager curveLiveabilityManager)
            : base(schedulerProvider, connectionManager)
        {
            mDbService = dbService;
            mDeadBirdManager = deadBirdManager;
            mProductionHelper = productionHelper;
            mTimezoneHelper = timezoneHelper;
            mCurveLiveabilityManager = curveLiveabilityManager;
        }

        public override Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData)
        {
            return PerformTask<MilezoEventArgs<GraphData>>("BaseDeadBirdLandscapeController.GetData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // Today's batch day, taken from the current UTC tick, separates days that get
                    // actual points from later days that only get aim points.
                    var batchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);

                    var totalDeathCountProp = new TotalDeathCountProperty<TData>();
                    // Initialize must run before Metadata is read for the precision shared by
                    // every series.
                    totalDeathCountProp.Initialize();
                    var precision = totalDeathCountProp.Metadata.Precision;

                    //Need to use the current date to compute the tick that 'Today' represent
                    var currentDayEndTick = mTimezoneHelper.GetUtcEndOfDayTick(DateTime.UtcNow.Ticks);
                    // The range ends at the end of the current day, not at the batch's last day,
                    // so records entered for today are included.
                    var datas = mDeadBirdManager.GetDataByTickRange(readableDb, prodData.LocationId, prodData.MoveInTick, currentDayEndTick);

                    // The whole curve for the profile is loaded once and searched per day in
                    // CreateAimGraphDayData.
                    var curveLiveability = mCurveLiveabilityManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);

                    var graphSeries = GenerateGraphSeries(datas, curveLiveability, readableDb, prodData, batchDay, precision);

                    var result = GetGraphData(
                        ProductionsStrings.DailyInput_Today,
                        ProductionsStrings.DailyInput_BatchDay,
                        ProductionsStrings.DailyInput_DeadBird_Title,
                        BatchDayMetadata,
                        totalDeathCountProp.Metadata,
                        batchDay,
                        graphSeries);

                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// Fills four point lists in one pass over the days, then decides the series layout from
        /// which lists received points.
        /// </summary>
        protected virtual List<GraphSeries> GenerateGraphSeries(List<TData> datas, List<CurveLiveability> curveliveability, DatabaseUnitOfWork readableDb, ProductionData prodData, int batchDay, int precision)
        {
            var graphMaleGraphDatas = new List<IGraphSeriesData>();
            var graphFemaleGraphDatas = new List<IGraphSeriesData>();
            var graphAsHatchedGraphDatas = new List<IGraphSeriesData>();
            var aimGraphDatas = new List<IGraphSeriesData>();

            //Note: Dead birds data might come from a previous cycle that still have valid death after this cycle
            //      already completed. So it's not correct to obtain the graph max day using the data (last data day).
            //      Instead, it should be calculated using the batch day metadata (Current prodution batchday + move in day) to be inclusive of 
            //      any dead birds data after this cycle already complete.            
            var graphMaxDay = prodData.MaxBatchDay + prodData.MoveInAge;
            // Days run inclusively from RootBatchDay to graphMaxDay; for example, MaxBatchDay 42
            // and MoveInAge 1 give a last day of 43.
            for (var day = prodData.RootBatchDay; day <= graphMaxDay; day++)
            {
                // Days after today get no actual point, which leaves the actual lines ending at
                // today while the aim line continues.
                if (day <= batchDay)
                {
                    //No data (missing but in between graph today day and last data day)
                    if (datas.Count <= 0)
                    {
                        graphAsHatchedGraphDatas.Add(new GraphSeriesPoint(day, 0));
                    }
                    //Data present
                    else
                    {
                        var startOfDayTick = mProductionHelper.GetBatchDayStartTick(prodData, day);
                        var endOfDayTick = mProductionHelper.GetBatchDayEndTick(prodData, day);

                        // Gender basis is checked per day using that day's end tick, so a batch
                        // can switch from as-hatched points to male and female points partway
                        // through.
                        var isGenderBased = mProductionHelper.IsGenderBased(prodData, endOfDayTick);
                        if (isGenderBased)
                        {
                            var male = CreateMaleGraphDayData(datas, prodData, day, startOfDayTick, endOfDayTick);
                            if (male != null)
                            {
                                graphMaleGraphDatas.Add(male);
                            }

                            var female = CreateFemaleGraphDayData(datas, prodData, day, startOfDayTick, endOfDayTick);
                            if (female != null)
                            {
                                graphFemaleGraphDatas.Add(female);
                            }
                        }
                        else
                        {
                            // A null return simply leaves a gap for that day, which the
                            // broken-line drawing shows.
                            var asHatched = CreateAsHatchGraphDayData(datas, prodData, day, startOfDayTick, endOfDayTick);
                            if (asHatched != null)
                            {
                                graphAsHatchedGraphDatas.Add(asHatched);
                            }
                        }
                    }
                }

                // The aim is computed for every day in the range, independent of today and of
                // whether any records exist.
                var aim = CreateAimGraphDayData(curveliveability, prodData, day);
                if (aim != null)
                {
                    aimGraphDatas.Add(aim);
                }
            }

            var graphSeries = new List<GraphSeries>();
            // Any single male or female point switches the layout to three lines, with as-hatched
            // kept as the first line so days before the split are still shown.
            if (graphMaleGraphDatas.Count > 0 || graphFemaleGraphDatas.Count > 0)
            {
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_AsHatched, GraphData.LineType.ActualLine1, precision, graphAsHatchedGraphDatas));
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Male, GraphData.LineType.ActualLine2, precision, graphMaleGraphDatas));
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Female, GraphData.LineType.ActualLine3, precision, graphFemaleGraphDatas));
            }
            else
            {
                // Without sexed points, the as-hatched list is shown under the Actual title on the
                // first line type.
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Actual, GraphData.LineType.ActualLine1, precision, graphAsHatchedGraphDatas));
            }

            // The aim series is added only when the curve gave at least one point, so a profile
            // without a curve yields no aim line.
            if (aimGraphDatas.Count > 0)
            {
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim, GraphData.LineType.AimLine1, precision, aimGraphDatas));
            }

            return graphSeries;
        }

        /// <summary>
        /// Sums the records whose ActivityTick falls inside the inclusive start and end ticks for
        /// the day; a null total from the helper becomes 0.
        /// </summary>
        protected virtual GraphSeriesPoint CreateAsHatchGraphDayData(List<TData> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            var totalDeadBird = mProductionHelper.GetTotalDeadBird<TData>(datas.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick));
            return new GraphSeriesPoint(day, totalDeadBird ?? 0);
        }

        /// <summary>
        /// Returning null adds no male point; this is what keeps the base layout to a single actual
        /// line.
        /// </summary>
        protected virtual GraphSeriesPoint CreateMaleGraphDayData(List<TData> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            return null;
        }

        protected virtual GraphSeriesPoint CreateFemaleGraphDayData(List<TData> datas, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            return null;
        }

        /// <summary>
        /// Expected deaths for a day are the drop in liveability since the previous day times the
        /// birds moved in; with 0.98 then 0.97 and 10000 birds, the point is 100.
        /// </summary>
        protected virtual GraphSeriesPoint CreateAimGraphDayData(List<CurveLiveability> curveLiveabilities, ProductionData prodData, int day)
        {
            var currentDayCurveLiveability = curveLiveabilities.FirstOrDefault(i => i.Day == day);
            var previousDayCurveLiveability = curveLiveabilities.FirstOrDefault(i => i.Day == day - 1);

            // The first curve day and any day whose previous day is missing from the curve produce
            // no aim point.
            if (previousDayCurveLiveability != null && currentDayCurveLiveability != null)
            {
                var value = (previousDayCurveLiveability.Liveability - currentDayCurveLiveability.Liveability) * prodData.MoveInBirds;
                // A rise in liveability would give a negative value, which is clamped to 0.
                return new GraphSeriesPoint(day, value < 0 ? 0 : (double)value);
            }

            return null;
        }

        /// <summary>
        /// Actual series set DrawBrokenLine, so days without a point show as gaps instead of being
        /// joined.
        /// </summary>
        protected GraphSeries InitGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas)
        {
            var series = new GraphSeries()
            {
                Title = title,
                LineType = lineType,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas,
                DrawBrokenLine = true
            };

            return series;
        }

        /// <summary>
        /// The aim series is dashed and does not set DrawBrokenLine, which keeps it visually
        /// distinct from the actual lines.
        /// </summary>
        protected GraphSeries InitAimGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas)
        {
            var aimSeries = new GraphSeries()
            {
                Title = title,
                LineType = lineType,
                LineStyle = LineStyle.LongDash,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas
            };

            return aimSeries;
        }
    }
}
