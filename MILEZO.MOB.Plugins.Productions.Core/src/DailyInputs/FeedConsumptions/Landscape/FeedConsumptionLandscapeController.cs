/*
 * Builds a feed-consumption-per-bird chart for one production. GetData opens a read-only database
 * unit, works out today's batch day from the current UTC time, loads the production's feed curve
 * profile and hands everything to GenerateGraphSeries. That method walks every batch day from the
 * root day to the last day. For each past day it takes the actual value from raw records or,
 * failing those, from the daily location aggregate, and for each day with a curve entry it adds
 * aim min and max values from the curve matching the production's gender. Concrete subclasses only
 * bind a record type and its manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.FeedValues.Property;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Datas.Aggregated;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Datas.Aggregated.Properties;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Landscape
{
    /// <summary>
    /// TData needs a parameterless constructor because CreateActualGraphDayData creates an empty
    /// TData as the model behind its calculated property; TDataManager supplies the raw-record
    /// tick-range queries.
    /// </summary>
    public abstract class BaseFeedConsumptionLandscapeController<TData, TDataManager> : BaseDailyInputLandscapeController
        where TData : class, IFeedConsumption, new()
        where TDataManager : Data.Productions.BaseProductionDailyInputModelManager<TData>
    {
        /// <summary>
        /// Injected services are kept read-only and shared by every GetData call; the controller
        /// holds no other per-call state, so each call rebuilds its series from the database.
        /// </summary>
        protected readonly IDatabaseService mDbService;
        protected readonly Data.Settings.ApplicationSettings mAppSettings;
        protected readonly TDataManager mManager;
        protected readonly Data.CurveProfiles.Feeds.CurveFeedManager mCurveFeedManager;
        protected readonly Data.CurveProfiles.FeedValues.CurveFeedValueManager mCurveFeedValueManager;
        protected readonly LocationFeedConsumptionDailyAggrManager mAggregateManager;
        protected readonly Data.Helper.FarmTimeZoneHelper mTimezoneHelper;
        protected readonly Data.Productions.ProductionsHelper mProductionHelper;

        public override string GetTitle() => ProductionsStrings.DailyInput_FeedConsumption_Title;

        public BaseFeedConsumptionLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager, IDatabaseService dbService, Data.Settings.ApplicationSettings appSettings,
            TDataManager manager, Data.CurveProfiles.Feeds.CurveFeedManager curveFeedManager, Data.CurveProfiles.FeedValues.CurveFeedValueManager curveFeedValueManager,
            LocationFeedConsumptionDailyAggrManager aggregateManager, Data.Helper.FarmTimeZoneHelper timezoneHelper, Data.Productions.ProductionsHelper productionHelper)
            : base(schedulerProvider, connectionManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mManager = manager;
            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
            mAggregateManager = aggregateManager;
            mTimezoneHelper = timezoneHelper;
            mProductionHelper = productionHelper;
        }

        /// <summary>
        /// Runs as a scheduled task, builds all series inside one readable unit of work, and
        /// packages the finished graph data as the task result.
        /// </summary>
        public override Task<MilezoEventArgs<GraphData>> GetData(Data.Productions.ProductionData prodData)
        {
            return PerformTask<MilezoEventArgs<GraphData>>("BaseWeightLandscapeController.GetData", async ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // Batch day for the current moment; only days up to and including it get
                    // actual points, while aim points span the whole range.
                    var batchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);

                    // The property is created and initialized here only to read its metadata: the
                    // precision used for every series and the value-axis description handed to
                    // GetGraphData.
                    var property = new FeedConsumptionPerBirdCalculatedProperty<TData>(mAppSettings);
                    property.Initialize();
                    var precision = property.Metadata.Precision;

                    // Generate data series
                    var curveFeeds = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId).ToList();
                    // All curve values for the profile are loaded once; GenerateGraphSeries
                    // narrows them to the gender-matching curve.
                    var curveFeedValues = mCurveFeedValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId);
                    var graphSeries = GenerateGraphSeries(curveFeeds, curveFeedValues, readableDb, prodData, batchDay, precision);

                    // The today marker, batch-day axis and feed-per-bird value axis share labels
                    // with the other daily-input graphs; graphSeries may be empty if no day
                    // produced any point.
                    var graphData = GetGraphData(ProductionsStrings.DailyInput_Today, ProductionsStrings.DailyInput_BatchDay, ProductionsStrings.DailyInput_FeedConsumption_Title, BatchDayMetadata, property.Metadata,
                                                 batchDay, graphSeries);

                    return await PackageTaskResult(graphData);
                    
                }

            }, null, System.Threading.Tasks.TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Fills three point lists in one pass over the days, actual, aim min and aim max, and
        /// turns each non-empty list into a series; a list with no points produces no series at
        /// all.
        /// </summary>
        protected virtual List<GraphSeries> GenerateGraphSeries(List<Data.CurveProfiles.Feeds.CurveFeed> curveFeeds, List<Data.CurveProfiles.FeedValues.CurveFeedValue> curveFeedValues, 
                                                                DatabaseUnitOfWork readableDb, Data.Productions.ProductionData prodData, int batchDay, int precision)
        {
            var actualGraphData = new List<IGraphSeriesData>();
            var aimMinGraphData = new List<IGraphSeriesData>();
            var aimMaxGraphData = new List<IGraphSeriesData>();

            // Generate graph data
            var lastDay = prodData.MaxBatchDay + prodData.MoveInAge;
            // The last plotted day adds move-in age to the maximum batch day, e.g. MaxBatchDay 42
            // and MoveInAge 1 give day 43. Bird counts for the whole range are fetched once and
            // looked up per day.
            var dailyBirdsCountDict = mProductionHelper.GetDailyBirdsCount(readableDb, prodData, prodData.RootBatchDay, lastDay);
            // Only the curve whose gender equals the root gender is used; with no match the value
            // list stays null, and no aim points are produced.
            var curveFeed = curveFeeds.FirstOrDefault(i => i.Gender == (int)prodData.RootGender);
            var curveFeedValuesList = curveFeed == null ? null : curveFeedValues.Where(i => i.FeedCurveId == curveFeed.Id).ToList();
            for (var day = prodData.RootBatchDay; day <= lastDay; day++)
            {
                // Insert actual graph data
                if (day <= batchDay)
                {
                    // Day bounds come from the production helper and are used both to query
                    // records and to filter them by activity time.
                    var startOfDayTick = mProductionHelper.GetBatchDayStartTick(prodData, day);
                    var endOfDayTick = mProductionHelper.GetBatchDayEndTick(prodData, day);  // Use end of tick to filter the records by record time
                    // A day missing from the dictionary leaves birdCountData at its default value.
                    dailyBirdsCountDict.TryGetValue(day, out var birdCountData);

                    // Use reference tick as activity date if no activity date provided
                    var startTick = startOfDayTick < prodData.RootActivityTick ? prodData.RootActivityTick : startOfDayTick;
                    var endTick = endOfDayTick;

                    // Raw records take priority; the daily aggregate is consulted only when no raw
                    // record falls in the clamped range.
                    if (mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Any())
                    {
                        var rawDataList = mManager.GetDataByTickRange(readableDb, prodData.LocationId, startTick, endTick);
                        // Records are queried from the clamped start but counted by ActivityTick
                        // against the full day bounds. For a root activity at midday, the query
                        // starts at midday, and any record in that range whose ActivityTick lies
                        // in the day is summed and divided per bird.
                        var feedConsumptionPerBirdToday = mProductionHelper.GetTotalFeedConsumptionPerBird(rawDataList.Where(x => x.ActivityTick >= startOfDayTick && x.ActivityTick <= endOfDayTick), birdCountData.Total);
                        actualGraphData.Add(CreateActualGraphDayData(feedConsumptionPerBirdToday, prodData, day, startOfDayTick, endOfDayTick, birdCountData));

                    }
                    else
                    {
                        // The aggregate table is keyed by the UTC start of day derived from the
                        // clamped start tick, not from the batch-day start tick.
                        var startOfDayTickUtc = mTimezoneHelper.GetUtcStartOfDayTick(startTick);

                        if (mAggregateManager.GetDataQueryByTick(readableDb, prodData.LocationId, startOfDayTickUtc).Any())
                        {
                            var aggData = mAggregateManager.GetDataByTick(readableDb, prodData.LocationId, startOfDayTickUtc).FirstOrDefault();
                            // The aggregate's Sum is passed on, and CreateActualAggrGraphDayData
                            // lets the aggregate property turn it into a per-bird value.
                            actualGraphData.Add(CreateActualAggrGraphDayData(aggData.Sum, prodData, day, startOfDayTick, endOfDayTick, birdCountData));
                        }
                        else
                        {
                            // Past days without raw or aggregate data still get a zero point, so
                            // the actual line covers every day up to today.
                            actualGraphData.Add(new GraphSeriesPoint(day, 0));
                        }
                    }
                }

                // Insert aim graph data
                var curveFeedValue = curveFeedValuesList?.FirstOrDefault(p => p.Day == day);
                // Aim values are scaled by the production's reference factor, e.g.
                // FeedPerAnimalMin 100 with ReferenceFactor 0.05 gives 100 × 1.05 = 105 before the
                // property converts it.
                if (curveFeedValue != null)
                {
                    var minProperty = new FeedPerBirdMinProperty(mAppSettings) { Obj = curveFeedValue, NumericValue = curveFeedValue.FeedPerAnimalMin * (1 + prodData.ReferenceFactor)};
                    minProperty.Initialize();
                    aimMinGraphData.Add(new GraphSeriesPoint(day, (double)minProperty.SafeConvertedNumericValue));

                    // Max uses the same scaling as min, so both aim lines move together when the
                    // reference factor changes.
                    var maxProperty = new FeedPerBirdMaxProperty(mAppSettings) { Obj = curveFeedValue, NumericValue = curveFeedValue.FeedPerAnimalMax * (1 + prodData.ReferenceFactor)};
                    maxProperty.Initialize();
                    aimMaxGraphData.Add(new GraphSeriesPoint(day, (double)maxProperty.SafeConvertedNumericValue));
                }
            }

            // Create graph series
            var graphSeries = new List<GraphSeries>();
            // The actual line is drawn solid and unbroken; both aim series use the same line type
            // and are told apart by title.
            if (actualGraphData.Count > 0)
            {
                graphSeries.Add(InitGraphSeries(ProductionsStrings.DailyInput_Actual, GraphData.LineType.ActualLine1, precision, actualGraphData, false));
            }

            if (aimMinGraphData.Count > 0)
            {
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim_Min, GraphData.LineType.AimLine1, precision, aimMinGraphData));
            }

            if (aimMaxGraphData.Count > 0)
            {
                graphSeries.Add(InitAimGraphSeries(ProductionsStrings.DailyInput_Aim_Max, GraphData.LineType.AimLine1, precision, aimMaxGraphData));
            }

            return graphSeries;
        }

        /// <summary>
        /// Wraps an empty TData model, the day's bird count and its total animal count in
        /// FeedConsumptionData, so the calculated property has an object to work on.
        /// </summary>
        protected virtual GraphSeriesPoint CreateActualGraphDayData(decimal? feedConsumptionPerBirdToday, Data.Productions.ProductionData prodData, int day, long startOfDayTick, long endOfDayTick,
            Data.ProductionBirdCountData birdCountData)
        {
            var data = new FeedConsumptionData<TData>();

            data.BirdCount = birdCountData;
            data.ModelData.Model = new TData();
            data.TotalAnimal = data.BirdCount.Total;
            var property = new FeedConsumptionPerBirdCalculatedProperty<TData>(mAppSettings);
            property.Obj = data;
            property.Initialize();
            // NumericValue is assigned after Initialize, so the per-bird figure passed in is the
            // value that gets converted and plotted.
            property.NumericValue = feedConsumptionPerBirdToday;
            return new GraphSeriesPoint(day, (double)property.SafeConvertedNumericValue);
        }

        /// <summary>
        /// Unlike the raw path, no NumericValue is set here. The plotted value depends entirely on
        /// what the aggregate property derives from the fresh aggregate record, holding the given
        /// Sum, and its TotalAnimal.
        /// </summary>
        protected virtual GraphSeriesPoint CreateActualAggrGraphDayData(decimal? feedConsumptionPerBirdToday, Data.Productions.ProductionData prodData, int day, long startOfDayTick, long endOfDayTick,
            Data.ProductionBirdCountData birdCountData)
        {
            var aggrRawData = new LocationFeedConsumptionDailyAggr();
            aggrRawData.Sum = feedConsumptionPerBirdToday;
            var data = new FeedConsumptionDailyAggrData();
            data.ModelData.Model = aggrRawData;
            data.TotalAnimal = birdCountData.Total;
            var property = new Datas.Aggregated.Properties.FeedConsumptionPerBirdCalculatedProperty(mAppSettings);
            property.Obj = data;
            property.Initialize();
            return new GraphSeriesPoint(day, (double)property.SafeConvertedNumericValue);
        }

        /// <summary>
        /// Returns a point for the day's aim minimum only, scaled by the reference factor as in
        /// GenerateGraphSeries, or null when the curve has no entry for that day.
        /// </summary>
        protected virtual GraphSeriesPoint CreateAimGraphDayData(List<Data.CurveProfiles.FeedValues.CurveFeedValue> curveFeedValues, Data.Productions.ProductionData prodData, int day, long startOfDayTick,
            long endOfDayTick)
        {
            var curveFeedValue = curveFeedValues.FirstOrDefault(p => p.Day == day);
            if (curveFeedValue != null)
            {
                var minProperty = new FeedPerBirdMinProperty(mAppSettings) { Obj = curveFeedValue, NumericValue = curveFeedValue.FeedPerAnimalMin * (1 + prodData.ReferenceFactor) };
                minProperty.Initialize();

                return new GraphSeriesPoint(day, (double)minProperty.SafeConvertedNumericValue);
            }

            return null;
        }

        /// <summary>
        /// Builds a series with a fixed stroke thickness of 2; drawBrokenLine is passed straight
        /// through to the series.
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
        /// Aim series share the same thickness as the actual line but are dashed, and they keep the
        /// default broken-line setting.
        /// </summary>
        protected GraphSeries InitAimGraphSeries(string title, GraphData.LineType lineType, int precision, List<IGraphSeriesData> graphDatas)
        {
            return new GraphSeries()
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

    // Graph for summary table data - each day contains a single data point
    public class ChickenBroilerFeedConsumptionLandscapeController : BaseFeedConsumptionLandscapeController<ChickenBroilerFeedConsumption, ChickenBroilerFeedConsumptionManager>
    {
        /// <summary>
        /// Chicken broiler binding: it passes every dependency unchanged to the base and overrides
        /// nothing.
        /// </summary>
        public ChickenBroilerFeedConsumptionLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager, IDatabaseService dbService,
                                                                Data.Settings.ApplicationSettings appSettings, ChickenBroilerFeedConsumptionManager manager, Data.CurveProfiles.Feeds.CurveFeedManager curveFeedManager,
                                                                Data.CurveProfiles.FeedValues.CurveFeedValueManager curveFeedValueManager, LocationFeedConsumptionDailyAggrManager aggrManager,
                                                                Data.Helper.FarmTimeZoneHelper timezoneHelper, Data.Productions.ProductionsHelper productionHelper)
            : base(schedulerProvider, connectionManager, dbService, appSettings, manager, curveFeedManager, curveFeedValueManager, aggrManager, timezoneHelper, productionHelper)
        {
        }
    }

    /// <summary>
    /// Duck broiler binding, identical in shape to the chicken one and using the same shared curve,
    /// aggregate and helper services.
    /// </summary>
    public class DuckBroilerFeedConsumptionLandscapeController : BaseFeedConsumptionLandscapeController<DuckBroilerFeedConsumption, DuckBroilerFeedConsumptionManager>
    {
        public DuckBroilerFeedConsumptionLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager, IDatabaseService dbService,
                                                                Data.Settings.ApplicationSettings appSettings, DuckBroilerFeedConsumptionManager manager, Data.CurveProfiles.Feeds.CurveFeedManager curveFeedManager,
                                                                Data.CurveProfiles.FeedValues.CurveFeedValueManager curveFeedValueManager, LocationFeedConsumptionDailyAggrManager aggrManager,
                                                                Data.Helper.FarmTimeZoneHelper timezoneHelper, Data.Productions.ProductionsHelper productionHelper)
            : base(schedulerProvider, connectionManager, dbService, appSettings, manager, curveFeedManager, curveFeedValueManager, aggrManager, timezoneHelper, productionHelper)
        {
        }
    }
}
