/*
 * Builds the landscape chart of daily water consumption per bird for one production, with an
 * actual series and optional aim minimum and maximum series. GetData opens one readable database
 * unit of work, works out today's batch day from the current UTC time, loads the water-value and
 * feed-value curves of the production's curve profile, and hands them to GenerateGraphSeries.
 * GenerateGraphSeries walks every batch day from RootBatchDay to MaxBatchDay plus MoveInAge. For
 * days up to today the actual point comes from raw records, else from the location's daily
 * aggregate, else zero; aim points come from the curves on any day both curves list. Subclasses
 * fix the record type and its manager, and may override the virtual point and series builders.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated.Properties;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Landscape
{
    /// <summary>
    /// TData needs a public parameterless constructor because CreateActualGraphDayData builds an
    /// empty TData model, and TDataManager must manage the same TData so its tick-range queries
    /// return records this class can sum per bird.
    /// </summary>
    public abstract class BaseWaterConsumptionLandscapeController<TData, TDataManager> : BaseDailyInputLandscapeController
                                                                    where TData : class, IWaterConsumption, new()
                                                                    where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        protected readonly IDatabaseService mDbService;
        protected readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Manager for the species-specific raw water records; GenerateGraphSeries queries it per
        /// batch day by location and tick range.
        /// </summary>
        protected readonly TDataManager mManager;
        protected readonly CurveWaterValueManager mCurveWaterValueManager;
        protected readonly CurveFeedManager mCurveFeedManager;
        protected readonly CurveFeedValueManager mCurveFeedValueManager;
        /// <summary>
        /// Daily aggregate store, used as the second source for a past day only when no raw records
        /// exist in that day's tick range.
        /// </summary>
        protected readonly LocationWaterConsumptionDailyAggrManager mAggregateManager;
        /// <summary>
        /// Used only to align the aggregate lookup tick to the UTC start of day, the key that
        /// GetDataQueryByTick and GetDataByTick are queried with.
        /// </summary>
        protected readonly FarmTimeZoneHelper mTimezoneHelper;
        /// <summary>
        /// Supplies batch-day and tick conversions, the daily bird counts and the per-bird water
        /// total for raw records.
        /// </summary>
        protected readonly ProductionsHelper mProductionHelper;

        public override string GetTitle()
        {
            return ProductionsStrings.DailyInput_WaterConsumption_Title;
        }

        /// <summary>
        /// Stores the injected services for GetData and GenerateGraphSeries; the scheduler provider
        /// and connection manager go straight to the base daily-input controller.
        /// </summary>
        public BaseWaterConsumptionLandscapeController(
            ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            TDataManager manager,
            CurveWaterValueManager curveWaterValueManager,
            CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager,
            LocationWaterConsumptionDailyAggrManager aggregateManager,
            FarmTimeZoneHelper timezoneHelper,
            ProductionsHelper productionHelper)
            : base(schedulerProvider, connectionManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mManager = manager;
            mCurveWaterValueManager = curveWaterValueManager;
            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
            mAggregateManager = aggregateManager;
            mTimezoneHelper = timezoneHelper;
            mProductionHelper = productionHelper;
        }

        /// <summary>
        /// Runs as a named task through PerformTask. All database reads for the chart, including
        /// those in GenerateGraphSeries and the point builders, happen inside the one readable unit
        /// of work opened here, so overrides must finish their reads before it is disposed.
        /// </summary>
        public override Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData)
        {
            return PerformTask<MilezoEventArgs<GraphData>>("BaseWaterConsumptionLandscapeController.GetData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // Today's batch day, from the current UTC ticks; days up to and including it
                    // get actual points, later days get only aim points.
                    var batchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);

                    // This property is built only for its metadata: its precision is applied to
                    // every series, and the metadata is passed to GetGraphData next to
                    // BatchDayMetadata.
                    var aimForTodayPerBirdProp = new WaterConsumptionPerBirdCalculatedProperty<TData>(mAppSettings);
                    aimForTodayPerBirdProp.Initialize();
                    var precision = aimForTodayPerBirdProp.Metadata.Precision;

                    //Get data from CurveProfile
                    var curveWaterValues = mCurveWaterValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);
                    // Only the first feed curve for the profile and the production's root gender
                    // is used; without one, curveFeedValues stays null and GenerateGraphSeries
                    // draws no aim series.
                    var curveFeed = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId, prodData.RootGender).FirstOrDefault();

                    List<CurveFeedValue> curveFeedValues = null;
                    if (curveFeed != null)
                    {
                        curveFeedValues = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, curveFeed.Id);
                    }

                    var graphSeries = GenerateGraphSeries(curveWaterValues, curveFeedValues, readableDb, prodData, batchDay, precision);

                    // Combines the today marker, axis labels, title, both metadata objects,
                    // today's batch day and the series into the chart data.
                    var resultData = GetGraphData(ProductionsStrings.DailyInput_Today, ProductionsStrings.DailyInput_BatchDay,
                                    ProductionsStrings.DailyInput_WaterConsumption_Title, BatchDayMetadata,
                                    aimForTodayPerBirdProp.Metadata, batchDay, graphSeries);

                    return PackageTaskResult(resultData);
                }
            });
        }

        /// <summary>
        /// Produces at most one point per batch day in each list. Example: RootBatchDay 0,
        /// MaxBatchDay 40, MoveInAge 0 and today's batch day 12 give actual points for days 0 to 12
        /// and aim points for those of days 0 to 40 that both curves list.
        /// </summary>
        protected virtual List<GraphSeries> GenerateGraphSeries(List<MILEZO.MOB.Data.CurveProfiles.WaterValues.CurveWaterValue> curveWaterValues, List<MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValue> curveFeedValues,
                                                            DatabaseUnitOfWork readableDb, ProductionData prodData, int batchDay, int precision)
        {
            var actualGraphDatas = new List<IGraphSeriesData>();
            var aimForTodayMinGraphDatas = new List<IGraphSeriesData>();
            var aimForTodayMaxGraphDatas = new List<IGraphSeriesData>();

            // The loop runs from RootBatchDay up to this sum inclusive; e.g. MaxBatchDay 35 and
            // MoveInAge 7 give a last day of 42.
            var lastBatchDay = prodData.MaxBatchDay + prodData.MoveInAge; //Max date in Chart

            // Bird counts for the whole range are fetched once, keyed by batch day, and looked up
            // inside the loop.
            var dailyBirdsCount = mProductionHelper.GetDailyBirdsCount(readableDb, prodData, prodData.RootBatchDay, lastBatchDay);
            for (int day = prodData.RootBatchDay; day <= lastBatchDay; day++)
            {
                // Only past days and today get an actual point; future days go straight to the aim
                // values.
                if (day <= batchDay)
                {
                    var startOfDayTick = mProductionHelper.GetBatchDayStartTick(prodData, day);
                    var endOfDayTick = mProductionHelper.GetBatchDayEndTick(prodData, day);

                    ProductionBirdCountData currentBirdCountData;
                    // A day missing from the dictionary leaves currentBirdCountData at its default
                    // value.
                    dailyBirdsCount.TryGetValue(day, out currentBirdCountData);

                    // Whenever the day starts before RootActivityTick, the query range starts at
                    // RootActivityTick instead, so the root day only counts records from the
                    // production's first activity onward.
                    var firstTick = startOfDayTick < prodData.RootActivityTick ? prodData.RootActivityTick : startOfDayTick;
                    var lastTick = endOfDayTick;

                    // The Any query runs first so full records are loaded only when the day has
                    // some; raw records take precedence over the daily aggregate.
                    var anyData = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, firstTick, lastTick).Any();
                    if (anyData)
                    {
                        var prodDatas = mManager.GetDataByTickRange(readableDb, prodData.LocationId, firstTick, lastTick);
                        // The Where keeps records between the start and end of the batch day, and
                        // the per-bird total divides over that day's total bird count.
                        var waterConsumptionPerBirdToday = mProductionHelper.GetTotalWaterConsumptionPerBird(prodDatas.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick), currentBirdCountData.Total);
                        actualGraphDatas.Add(CreateActualGraphDayData(waterConsumptionPerBirdToday, prodData, day, startOfDayTick, endOfDayTick, currentBirdCountData));
                    }
                    else
                    {
                        // Aggregates are keyed by the UTC start of day, so firstTick is aligned to
                        // it before the lookup.
                        var aggregatedTick = mTimezoneHelper.GetUtcStartOfDayTick(firstTick);
                        var aggregatedyAnyData = mAggregateManager.GetDataQueryByTick(readableDb, prodData.LocationId, aggregatedTick).Any();
                        if (aggregatedyAnyData)
                        {
                            var aggregatedDatas = mAggregateManager.GetDataByTick(readableDb, prodData.LocationId, aggregatedTick).FirstOrDefault();
                            // The aggregate's Sum is passed through as the day's value;
                            // CreateActualAggrGraphDayData turns it into the plotted per-bird
                            // figure.
                            actualGraphDatas.Add(CreateActualAggrGraphDayData(aggregatedDatas.Sum, prodData, day, startOfDayTick, endOfDayTick, currentBirdCountData));

                        }
                        else
                        {
                            // With neither raw nor aggregated data the day is drawn as zero, so
                            // the actual series keeps one point per day up to today.
                            actualGraphDatas.Add(new GraphSeriesPoint(day, 0));
                        }
                    }
                }

                CurveWaterValue curveWaterValueForDay = null;
                CurveFeedValue curveFeedValueForDay = null;
                // Aim points need both curve lists; if either is null, as when no feed curve
                // exists, no aim point is produced for any day.
                if (curveWaterValues != null && curveFeedValues != null)
                {
                    curveWaterValueForDay = curveWaterValues.FirstOrDefault(p => p.Day == day);
                    curveFeedValueForDay = curveFeedValues.FirstOrDefault(p => p.Day == day);

                    // A day missing from either curve gets no aim point at all rather than a zero,
                    // which leaves a gap in both aim series.
                    if (curveWaterValueForDay != null && curveFeedValueForDay != null)
                    {
                        //Aim Water Min/Max
                        var waterPerBirdProp = new WaterPerBirdProperty(mAppSettings);
                        waterPerBirdProp.Obj = curveWaterValueForDay;
                        // The minimum is MinFactor times FeedPerAnimalMin divided by 1000, then
                        // scaled by one plus ReferenceFactor; e.g. MinFactor 2, FeedPerAnimalMin
                        // 120 and ReferenceFactor 0.1 give 2 × 120 / 1000 = 0.24, then 0.24 × 1.1
                        // = 0.264, before the property's converted value is read.
                        var aimWaterMinPerLiter = (curveWaterValueForDay.MinFactor * curveFeedValueForDay.FeedPerAnimalMin / 1000);
                        waterPerBirdProp.NumericValue = (aimWaterMinPerLiter * (1 + prodData.ReferenceFactor));
                        waterPerBirdProp.Initialize();
                        aimForTodayMinGraphDatas.Add(new GraphSeriesPoint(day, (double)waterPerBirdProp.SafeConvertedNumericValue));

                        var aimWaterMaxPerLiter = (curveWaterValueForDay.MaxFactor * curveFeedValueForDay.FeedPerAnimalMax / 1000);
                        // The same property object is reused for the maximum: NumericValue is
                        // reassigned and Initialize called again before the converted value is
                        // read.
                        waterPerBirdProp.NumericValue = (aimWaterMaxPerLiter * (1 + prodData.ReferenceFactor));
                        waterPerBirdProp.Initialize();
                        aimForTodayMaxGraphDatas.Add(new GraphSeriesPoint(day, (double)waterPerBirdProp.SafeConvertedNumericValue));
                    }
                }
            }

            var graphSeries = new List<GraphSeries>();
            // The actual series is always added, even when every point is zero, and is drawn
            // without broken-line mode.
            graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Actual, GraphData.LineType.ActualLine1, precision, actualGraphDatas, false));

            // Each aim series is added only when at least one day had values in both curves.
            if (aimForTodayMinGraphDatas.Count > 0)
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim_Min, GraphData.LineType.AimLine1, precision, aimForTodayMinGraphDatas));

            if (aimForTodayMaxGraphDatas.Count > 0)
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim_Max, GraphData.LineType.AimLine1, precision, aimForTodayMaxGraphDatas));


            return graphSeries;
        }

        /// <summary>
        /// Wraps the raw per-bird total in a WaterConsumptionData holding an empty TData model and
        /// the day's bird count, and plots the converted value of the per-bird property bound to
        /// it.
        /// </summary>
        protected virtual GraphSeriesPoint CreateActualGraphDayData(decimal? waterConsumptionPerBirdToday, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick, ProductionBirdCountData birdCountData)
        {
            WaterConsumptionData<TData> dataActual = new WaterConsumptionData<TData>();
            dataActual.BirdCount = birdCountData;
            dataActual.ModelData.Model = new TData();
            dataActual.TotalAnimal = dataActual.BirdCount.Total;

            var waterConsumptionPerBirdProp = new WaterConsumptionPerBirdCalculatedProperty<TData>(mAppSettings);
            waterConsumptionPerBirdProp.Obj = dataActual;
            waterConsumptionPerBirdProp.Initialize();
            waterConsumptionPerBirdProp.NumericValue = waterConsumptionPerBirdToday;


            return new GraphSeriesPoint(day, (double)waterConsumptionPerBirdProp.SafeConvertedNumericValue);
        }

        /// <summary>
        /// Puts the aggregate's Sum into a fresh LocationWaterConsumptionDailyAggr, pairs it with
        /// the day's total bird count, and plots what the aggregated per-bird property yields once
        /// initialised on that data.
        /// </summary>
        protected virtual GraphSeriesPoint CreateActualAggrGraphDayData(decimal? waterConsumptionPerBirdToday, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick, ProductionBirdCountData birdCountData)
        {
            var dataActual = new LocationWaterConsumptionDailyAggr();
            dataActual.Sum = waterConsumptionPerBirdToday;
            var dataActualData = new WaterConsumptionDailyAggrData();
            dataActualData.ModelData.Model = dataActual;
            dataActualData.TotalAnimal = birdCountData.Total;
            // The qualified name selects the aggregated property class, not the generic one of the
            // same name used for raw records.
            var waterConsumptionPerBirdProp = new Datas.Aggregated.Properties.WaterConsumptionPerBirdCalculatedProperty(mAppSettings);
            waterConsumptionPerBirdProp.Obj = dataActualData;
            waterConsumptionPerBirdProp.Initialize();
            return new GraphSeriesPoint(day, (double)waterConsumptionPerBirdProp.SafeConvertedNumericValue);
        }
        /// <summary>
        /// Actual-series settings: line style left at its default, stroke thickness 2, the shared
        /// precision and a caller-chosen broken-line flag.
        /// </summary>
        protected GraphSeries InitGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas, bool drawBrokenLine)
        {
            return new GraphSeries()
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
        /// Aim series differ from the actual series only by the dashed line style and by having no
        /// broken-line setting.
        /// </summary>
        protected GraphSeries InitAimGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas)
        {
            // Both aim series share LineType AimLine1 and this style, so only their titles tell
            // minimum from maximum.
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
    }
}
