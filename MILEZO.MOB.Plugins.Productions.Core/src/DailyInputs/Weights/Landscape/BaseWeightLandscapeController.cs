/*
 * Builds the weight graph data for one production, giving actual and aim weight points per batch
 * day. GetData opens a readable unit of work, finds the current batch day and the display
 * precision, and loads the production's curve feeds and curve values once. It then hands them to
 * GenerateGraphSeries, which walks every batch day. Days up to today get an actual point: the
 * average of raw weight records, or else the location's daily aggregate, or else zero. Every day
 * gets aim points from the curve, split by gender when the production is gender based on that day.
 * Subclasses only fix the weight record type and its manager, and may override the per-day point
 * builders.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.FeedValues.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OxyPlot;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Landscape {
    /// <summary>
    /// TData must have a parameterless constructor because CreateAsHatchGraphDayData creates an
    /// empty record to hold a computed average, so the weight property can convert it for display.
    /// </summary>
    public abstract class BaseWeightLandscapeController<TData, TDataManager> : BaseDailyInputLandscapeController
        where TData : class, IWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData> {
        /// <summary>
        /// All of these are injected through the constructor and are then only read by GetData and
        /// the per-day builders.
        /// </summary>
        protected readonly IDatabaseService mDbService;
        protected readonly ApplicationSettings mAppSettings;
        protected readonly TDataManager mWeightManager;
        protected readonly CurveFeedManager mCurveFeedManager;
        protected readonly CurveFeedValueManager mCurveFeedValueManager;
        protected readonly LocationWeightDailyAggrManager mAggregateManager;
        protected readonly FarmTimeZoneHelper mTimezoneHelper;
        protected readonly ProductionsHelper mProductionHelper;

        public override string GetTitle() {
            return ProductionsStrings.DailyInput_Weight_Title;
        }
        public BaseWeightLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager
            , IDatabaseService dbService, ApplicationSettings appSettings, TDataManager weightManager, CurveFeedManager curveFeedManager, CurveFeedValueManager curveFeedValueManager, LocationWeightDailyAggrManager aggregateManager, FarmTimeZoneHelper timezoneHelper, ProductionsHelper productionHelper) : base(schedulerProvider, connectionManager) {
            mDbService = dbService;
            mAppSettings = appSettings;
            mWeightManager = weightManager;
            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
            mAggregateManager = aggregateManager;
            mTimezoneHelper = timezoneHelper;
            mProductionHelper = productionHelper;
        }
        public override Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData) {
            return PerformTask("BaseWeightLandscapeController.GetData", (ct) => {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable()) {
                    // The batch day of the current UTC time. It divides the range into days that
                    // get actual points and later days that only get aim points.
                    int batchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);

                    // This property has no Obj. It is initialized only so that its Metadata
                    // supplies the precision used by every series and the weight metadata passed
                    // to GetGraphData.
                    WeightProperty<TData> weightData = new WeightProperty<TData>(mAppSettings);
                    weightData.Initialize();
                    int precision = weightData.Metadata.Precision;

                    // ToList runs the query while readableDb is still open, because the unit of
                    // work is disposed when the lambda returns.
                    List<CurveFeed> curveFeeds = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId)
                        .ToList();
                    List<CurveFeedValue> curveFeedValues = mCurveFeedValueManager
                        .GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);

                    List<GraphSeries> graphSeries = GenerateGraphSeries(curveFeeds, curveFeedValues, readableDb, prodData, batchDay, precision);

                    GraphData graphData = GetGraphData(
                        ProductionsStrings.DailyInput_Today,
                        ProductionsStrings.DailyInput_BatchDay,
                        ProductionsStrings.DailyInput_Weight_Title,
                        BatchDayMetadata,
                        weightData.Metadata,
                        batchDay,
                        graphSeries
                    );

                    return PackageTaskResult(graphData);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Six point lists are collected: combined, male and female, each for actual and aim. A day
        /// adds to the male and female lists only when it is gender based and the hooks return a
        /// point.
        /// </summary>
        protected virtual List<GraphSeries> GenerateGraphSeries(List<CurveFeed> curveFeeds, List<CurveFeedValue> curveFeedValues, DatabaseUnitOfWork readableDb, ProductionData prodData, int batchDay, int precision) {
            List<IGraphSeriesData> actualData = new List<IGraphSeriesData>();
            List<IGraphSeriesData> maleActualData = new List<IGraphSeriesData>();
            List<IGraphSeriesData> femaleActualData = new List<IGraphSeriesData>();
            List<IGraphSeriesData> aimData = new List<IGraphSeriesData>();
            List<IGraphSeriesData> maleAimData = new List<IGraphSeriesData>();
            List<IGraphSeriesData> femaleAimData = new List<IGraphSeriesData>();

            // The last day includes the move-in age. For example, RootBatchDay 0, MaxBatchDay 40
            // and MoveInAge 2 give days 0 through 42, which is 43 iterations.
            int maxBatchDay = prodData.MaxBatchDay + prodData.MoveInAge;
            for (int i = prodData.RootBatchDay; i <= maxBatchDay; i++) {
                long startOfDayTick = mProductionHelper.GetBatchDayStartTick(prodData, i);
                long endOfDayTick = mProductionHelper.GetBatchDayEndTick(prodData, i);
                // Gender basis is checked at each day's end tick, so within one graph some days
                // can be gender based and others not.
                bool isGenderBased = mProductionHelper.IsGenderBased(prodData, endOfDayTick);

                if (i <= batchDay) {
                    // The day's start is clamped to RootActivityTick so that records from before
                    // the production began are not counted. For example, a day starting at tick
                    // 1000 with a root activity at 1500 is queried from 1500 to the end of the
                    // day.
                    long fakeStartOfDayTick = startOfDayTick < prodData.RootActivityTick ? prodData.RootActivityTick : startOfDayTick;
                    long fakeEndOfDayTick = endOfDayTick;

                    // An existence query runs first, and the full record list is loaded only when
                    // at least one raw record falls in the clamped range.
                    bool isActualExists = mWeightManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, fakeStartOfDayTick, fakeEndOfDayTick).Any();
                    if (isActualExists) {
                        List<TData> data = mWeightManager.GetDataByTickRange(readableDb, prodData.LocationId, fakeStartOfDayTick, fakeEndOfDayTick);
                        // On a gender-based day with raw records, nothing goes into actualData. If
                        // both hooks return null, as they do in this class, that day has no actual
                        // point at all.
                        if (isGenderBased) {
                            GraphSeriesPoint maleGraphSeriesPoint = CreateMaleGraphDayData(data, prodData, i, startOfDayTick, endOfDayTick);
                            if (maleGraphSeriesPoint != null) {
                                maleActualData.Add(maleGraphSeriesPoint);
                            }

                            GraphSeriesPoint femaleGraphSeriesPoint = CreateFemaleGraphDayData(data, prodData, i, startOfDayTick, endOfDayTick);
                            if (femaleGraphSeriesPoint != null) {
                                femaleActualData.Add(femaleGraphSeriesPoint);
                            }
                        } else {
                            GraphSeriesPoint graphSeriesPoint = CreateAsHatchGraphDayData(data, prodData, i, startOfDayTick, endOfDayTick);
                            if (graphSeriesPoint != null) {
                                actualData.Add(graphSeriesPoint);
                            }
                        }
                    } else {
                        // Aggregates are looked up by the UTC start of day of the clamped start
                        // tick, not by the batch-day start.
                        long fakeAggrStartOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(fakeStartOfDayTick);
                        bool isAggrActualExists = mAggregateManager.GetDataQueryByTick(readableDb, prodData.LocationId, fakeAggrStartOfDayTick).Any();
                        if (isAggrActualExists) {
                            LocationWeightDailyAggr aggr = mAggregateManager.GetDataByTick(readableDb, prodData.LocationId, fakeAggrStartOfDayTick).FirstOrDefault();
                            // The aggregate's Avg is converted like a raw average. The aggregate
                            // day start is passed in place of the batch-day start tick.
                            actualData.Add(CreateActualAggrGraphDayData(aggr.Avg, prodData, i, fakeAggrStartOfDayTick, endOfDayTick));
                        } else {
                            // With neither raw nor aggregate data, the day still gets a zero
                            // point, even on a gender-based day, so the combined actual line
                            // covers every elapsed day.
                            actualData.Add(new GraphSeriesPoint(i, 0));
                        }
                    }
                }

                // Aim points are built for every day in the range, including future days.
                if (isGenderBased) {
                    GraphSeriesPoint maleGraphSeriesPoint = CreateAimGraphDayData(curveFeeds, curveFeedValues, Gender.Male, prodData, i, startOfDayTick, endOfDayTick);
                    if (maleGraphSeriesPoint != null) {
                        maleAimData.Add(maleGraphSeriesPoint);
                    }

                    GraphSeriesPoint femaleGraphSeriesPoint = CreateAimGraphDayData(curveFeeds, curveFeedValues, Gender.Female, prodData, i, startOfDayTick, endOfDayTick);
                    if (femaleGraphSeriesPoint != null) {
                        femaleAimData.Add(femaleGraphSeriesPoint);
                    }
                } else {
                    // A production that is not gender based on this day uses the curve for its
                    // RootGender.
                    GraphSeriesPoint graphSeriesPoint = CreateAimGraphDayData(curveFeeds, curveFeedValues, prodData.RootGender, prodData, i, startOfDayTick, endOfDayTick);
                    if (graphSeriesPoint != null) {
                        aimData.Add(graphSeriesPoint);
                    }
                }
            }

            List<GraphSeries> graphSeries = new List<GraphSeries>();

            // If any male or female actual point exists, three series are emitted: the combined
            // "as hatched" series, even if it is empty, and male and female series drawn with
            // broken lines. Otherwise only a single actual series is emitted.
            if (maleActualData.Count > 0 || femaleActualData.Count > 0) {
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_AsHatched, GraphData.LineType.ActualLine1, precision, actualData, false));

                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Male, GraphData.LineType.ActualLine2, precision, maleActualData, true));
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Female, GraphData.LineType.ActualLine3, precision, femaleActualData, true));
            } else {
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Actual, GraphData.LineType.ActualLine1, precision, actualData, false));
            }

            if (maleAimData.Count > 0 || femaleAimData.Count > 0) {
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim_AsHatched, GraphData.LineType.AimLine1, precision, aimData));

                // The male and female aim series reuse the actual line types ActualLine2 and
                // ActualLine3. They are told apart from the actual series only by the dashed style
                // set in InitAimGraphSeries.
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim_Male, GraphData.LineType.ActualLine2, precision, maleAimData));
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim_Female, GraphData.LineType.ActualLine3, precision, femaleAimData));
            } else {
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim, GraphData.LineType.AimLine1, precision, aimData));
            }

            return graphSeries;
        }

        protected virtual GraphSeriesPoint CreateAsHatchGraphDayData(List<TData> datas, ProductionData prodData, int day
            , long startOfDayTick, long endOfDayTick) {
            // Records are filtered to the inclusive range from startOfDayTick to endOfDayTick and
            // averaged by the helper. The average may be null.
            decimal? avgWeight = mProductionHelper.GetAverageWeight(datas.Where(x =>
                x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick));

            // The average is placed on a new TData so that WeightProperty can convert it to the
            // display unit. SafeConvertedNumericValue is then cast to double for the point.
            TData weight = new TData();
            weight.WeightPerAnimal = avgWeight;

            WeightProperty<TData> weightData = new WeightProperty<TData>(mAppSettings);
            weightData.Obj = weight;
            weightData.Initialize();

            return new GraphSeriesPoint(day, (double)weightData.SafeConvertedNumericValue);
        }

        /// <summary>
        /// This follows the same wrap-and-convert pattern as CreateAsHatchGraphDayData, using an
        /// aggregate record and AvgProperty. The prodData and tick parameters are not used here.
        /// </summary>
        protected virtual GraphSeriesPoint CreateActualAggrGraphDayData(decimal? avgWeight, ProductionData prodData, int day
            , long startOfDayTick, long endOfDayTick) {
            LocationWeightDailyAggr aggr = new LocationWeightDailyAggr();
            aggr.Avg = avgWeight;

            AvgProperty avgData = new AvgProperty(mAppSettings);
            avgData.Obj = aggr;
            avgData.Initialize();

            return new GraphSeriesPoint(day, (double)avgData.SafeConvertedNumericValue);
        }

        // To be implemented if species is gender based in child class
        protected virtual GraphSeriesPoint CreateMaleGraphDayData(List<TData> datas, ProductionData prodData, int day
            , long startOfDayTick, long endOfDayTick) {
            // Returning null means the caller adds no male point for the day.
            return null;
        }

        // To be implemented if species is gender based in child class
        protected virtual GraphSeriesPoint CreateFemaleGraphDayData(List<TData> datas, ProductionData prodData, int day
            , long startOfDayTick, long endOfDayTick) {
            return null;
        }

        /// <summary>
        /// Takes the first curve whose Gender matches and that curve's value for the given day. The
        /// curve weight is scaled by 1 plus ReferenceFactor. For example, 2000 with a factor of
        /// 0.05 gives 2100 before unit conversion. Null is returned when there is no matching curve
        /// or no value for that day, which leaves a gap in the aim line.
        /// </summary>
        protected virtual GraphSeriesPoint CreateAimGraphDayData(List<CurveFeed> curveFeeds, List<CurveFeedValue> curveFeedValues, Gender gender, ProductionData prodData, int day
            , long startOfDayTick, long endOfDayTick) {
            CurveFeed curveFeed = curveFeeds.FirstOrDefault(i => i.Gender == (int)gender);
            if (curveFeed != null) {
                CurveFeedValue curveFeedValue = curveFeedValues.FirstOrDefault(i => i.FeedCurveId == curveFeed.Id && i.Day == day);
                if (curveFeedValue != null) {
                    WeightPerBirdProperty weight = new WeightPerBirdProperty(mAppSettings);
                    weight.Obj = curveFeedValue;
                    // The scaled value is set as NumericValue after Obj and before Initialize, so
                    // the conversion works on the scaled figure rather than the stored one.
                    weight.NumericValue = curveFeedValue.WeightPerAnimal * (1 + prodData.ReferenceFactor);
                    weight.Initialize();

                    return new GraphSeriesPoint(day, (double)weight.SafeConvertedNumericValue);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a solid actual series with stroke 2. drawBrokenLine is true only for the male and
        /// female actual series.
        /// </summary>
        protected GraphSeries InitGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas, bool drawBrokenLine) {
            return new GraphSeries {
                Title = title,
                LineType = lineType,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas,
                DrawBrokenLine = drawBrokenLine
            };
        }

        /// <summary>
        /// Builds a dashed aim series with stroke 2. DrawBrokenLine is left at its default.
        /// </summary>
        protected GraphSeries InitAimGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas) {
            return new GraphSeries {
                Title = title,
                LineType = lineType,
                LineStyle = LineStyle.Dash,
                StrokeThickness = 2,
                Precision = precision,
                SeriesData = graphDatas
            };
        }
    }
}
