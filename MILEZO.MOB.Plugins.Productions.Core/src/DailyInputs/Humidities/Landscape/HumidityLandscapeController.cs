/*
 * Builds a batch-day line graph of a location's humidity for one production. GetData opens a
 * readable database unit of work inside PerformTask and hands it to CreateResult, which walks each
 * batch day of the production. Days up to today get an actual point averaged from raw humidity
 * readings, or taken from a matching daily aggregate, or left as a NaN gap. Every day with a curve
 * climate value also gets aim min and max points. The non-empty series are then passed with
 * batch-day and humidity metadata and today's batch day to a graph builder, and the result is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.Properties;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OxyPlot;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Landscape
{
    public class HumidityLandscapeController : BaseDailyInputLandscapeController

    {
        /// <summary>
        /// Opens the readable unit of work that every query in CreateResult shares.
        /// </summary>
        private readonly IDatabaseService mDbService;
        private readonly LocationHumidityManager mHumidityManager;
        private readonly LocationHumidityDailyAggrManager mAggregateManager;
        private readonly ProductionsHelper mProductionHelper;
        private readonly FarmTimeZoneHelper mTimezoneHelper;
        private readonly CurveClimateValueManager mCurveClimateValueManager;


        public override string GetTitle()
        {
            return ProductionsStrings.DailyInput_Humidity_Title;
        }

        public HumidityLandscapeController(ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager, IDatabaseService dbService,
            LocationHumidityManager humidityManager, LocationHumidityDailyAggrManager aggregateManager,
            CurveClimateValueManager curveClimateValueManager, ProductionsHelper productionHelper, FarmTimeZoneHelper timezoneHelper)
            : base(schedulerProvider, connectionManager)
        {
            mDbService = dbService;
            mHumidityManager = humidityManager;
            mAggregateManager = aggregateManager;
            mProductionHelper = productionHelper;
            mTimezoneHelper = timezoneHelper;
            mCurveClimateValueManager = curveClimateValueManager;
        }

        public override Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData)
        {
            return PerformTask(nameof(HumidityLandscapeController) + ".GetData", (cToken) =>
                {
                    // The result is built synchronously inside the using block and wrapped in a
                    // completed task, so every query runs before the unit of work is disposed.
                    using (var readableDb = mDbService.CreateReadable())
                    {
                        return Task.FromResult(CreateResult(readableDb, prodData));
                    }
                }
            );
        }

        #region Private methods

        /// <summary>
        /// Produces up to three series (actual, aim min, aim max), each added only if it has at
        /// least one point, so an empty list never reaches the graph.
        /// </summary>
        private MilezoEventArgs<GraphData> CreateResult(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            //Actual values diagram
            var actualGraph = new List<IGraphSeriesData>();
            var aimMinGraph = new List<IGraphSeriesData>();
            var aimMaxGraph = new List<IGraphSeriesData>();

            // The last plotted day includes the move-in age, e.g. MaxBatchDay 40 and MoveInAge 2
            // give days from RootBatchDay through 42.
            var maxDay = prodData.MaxBatchDay + prodData.MoveInAge;
            // Days after this one get no actual point, only aim points, so the actual line stops
            // at today while the aim lines run to maxDay.
            int todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);
            // Curve values for the whole range are fetched once and searched per day in the loop
            // rather than queried day by day.
            var prodCurveValues = mCurveClimateValueManager.GetDataByProfileAndDayRange(readableDb,
                prodData.CurveProfileId, prodData.RootBatchDay, maxDay);

            for (var day = prodData.RootBatchDay; day <= maxDay; day++)
            {
                //Gets data from DB
                if (day <= todayBatchDay)
                {
                    var startOfBatchDay = mProductionHelper.GetBatchDayStartTick(prodData, day);
                    var endOfBatchDay = mProductionHelper.GetBatchDayEndTick(prodData, day);
                    // Clamps the window so readings before the root activity tick are not counted;
                    // this only changes a day whose batch-day start falls before that tick.
                    var fromTick = startOfBatchDay < prodData.RootActivityTick
                        ? prodData.RootActivityTick
                        : startOfBatchDay;
                    var toTick = endOfBatchDay;

                    // The existence check runs first so raw readings are loaded only when the
                    // window has any; otherwise the daily aggregate fallback is tried.
                    if (mHumidityManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, fromTick, toTick).Any())
                    {
                        var humidities = mHumidityManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);
                        // The raw readings for the window collapse into one averaged value,
                        // plotted at the batch day number.
                        var humidityToday = mProductionHelper.GetAverageHumidity(humidities);
                        actualGraph.Add(CreateActualGraphDayData(humidityToday, prodData, day, startOfBatchDay, endOfBatchDay));
                    }
                    else
                    {
                        // if no raw data for the day, get the top of pen value from the daily aggregates
                        var startOfDayTick = mTimezoneHelper.GetUtcStartOfDayTick(fromTick);
                        // Only the top-of-pen aggregate that covers the start of the day is
                        // used; if none matches, the day is left as a gap.
                        var humidityAggr = mAggregateManager.GetAllQuery(readableDb).Where(x =>
                                x.LocationId == prodData.LocationId &&
                                x.FromTick <= startOfDayTick &&
                                x.ToTick >= startOfDayTick &&
                                x.SensorPlacement == (int)SensorPlacement.Inside
                            ).FirstOrDefault();

                        // A NaN point marks a day with neither raw data nor a matching aggregate
                        // instead of dropping the day from the series.
                        actualGraph.Add(humidityAggr != null
                            ? CreateActualAggrGraphDayData(humidityAggr, prodData, day, startOfBatchDay, endOfBatchDay)
                            : new GraphSeriesPoint(day, double.NaN));
                    }
                }

                //Reference values
                var climateValue = prodCurveValues.FirstOrDefault(p => p.Day == day);

                // Days with no curve value add no aim point, so the aim lines can cover fewer days
                // than the loop range.
                if (climateValue != null)
                {
                    //Min value
                    var min = new HumidityMinProperty { Obj = climateValue, NumericValue = climateValue.HumidityMin };
                    // Each property is initialized before its SafeConvertedNumericValue is read,
                    // and that converted value, not the raw curve field, is what gets plotted.
                    min.Initialize();
                    aimMinGraph.Add(new GraphSeriesPoint(day, (double)min.SafeConvertedNumericValue));
                    //Max value
                    var max = new HumidityMaxProperty { Obj = climateValue, NumericValue = climateValue.HumidityMax };
                    max.Initialize();
                    aimMaxGraph.Add(new GraphSeriesPoint(day, (double)max.SafeConvertedNumericValue));
                }
            }

            // Used only for its metadata: its precision goes on every series and its metadata
            // describes the Y axis.
            var humidityProperty = new HumidityProperty();
            humidityProperty.Initialize();

            var series = new List<GraphSeries>();
            if (actualGraph.Count > 0)
            {
                series.Add(new GraphSeries
                {
                    Title = ProductionsStrings.DailyInput_Actual,
                    LineType = GraphData.LineType.ActualLine1,
                    StrokeThickness = 2,
                    Precision = humidityProperty.Metadata.Precision,
                    SeriesData = actualGraph
                });
            }
            // Min and max aims share the AimLine1 type with LineStyle.None, unlike the actual
            // series, which keeps the default style.
            if (aimMinGraph.Count > 0)
            {
                series.Add(new GraphSeries
                {
                    Title = ProductionsStrings.DailyInput_Aim_Min,
                    LineType = GraphData.LineType.AimLine1,
                    LineStyle = LineStyle.None,
                    StrokeThickness = 2,
                    Precision = humidityProperty.Metadata.Precision,
                    SeriesData = aimMinGraph
                });
            }

            if (aimMaxGraph.Count > 0)
            {
                series.Add(new GraphSeries
                {
                    Title = ProductionsStrings.DailyInput_Aim_Max,
                    LineType = GraphData.LineType.AimLine1,
                    LineStyle = LineStyle.None,
                    StrokeThickness = 2,
                    Precision = humidityProperty.Metadata.Precision,
                    SeriesData = aimMaxGraph
                });
            }

            // Batch-day metadata describes the X axis, humidity metadata the Y axis, and
            // todayBatchDay places the today marker.
            return new MilezoEventArgs<GraphData>
            {
                Data = GetGraphData(ProductionsStrings.DailyInput_Today, ProductionsStrings.DailyInput_BatchDay, ProductionsStrings.DailyInput_Humidity_Title, BatchDayMetadata,
                    humidityProperty.Metadata, todayBatchDay, series)
            };
        }

        /// <summary>
        /// Combines the series with axis keys, precisions and units from the two metadata objects,
        /// derives padded axis ranges from the pooled points, then appends a vertical today marker.
        /// </summary>
        private GraphData GetGraphData(ObjMetadata xAxisMetadata, ObjMetadata yAxisMetadata, int batchDay, params GraphSeries[] series)
        {
            var graphData = new GraphData
            {
                XAxisTitle = ProductionsStrings.DailyInput_BatchDay,
                YAxisTitle = ProductionsStrings.DailyInput_Humidity_Title,
                FontSize = 10,

                XAxisKey = xAxisMetadata.Id,
                YAxisKey = yAxisMetadata.Id,
                XAxisPrecision = xAxisMetadata.Precision,
                YAxisPrecision = yAxisMetadata.Precision,
                XAxisUnit = xAxisMetadata.Unit.Symbol,
                YAxisUnit = yAxisMetadata.Unit.Symbol
            };

            // A null or empty params array leaves the series list as GraphData created it, and the
            // ranges below then fall back to 0.
            if (series != null && series.Count() > 0)
            {
                graphData.Series.AddRange(series);
            }

            // Points from every series are pooled into one shared range; series whose data is null
            // are skipped.
            var dataPoints = graphData.Series.Where(p => p.SeriesData != null)
                .SelectMany(p => p.SeriesData).ToList();

            // X is padded by one day on each side, e.g. days 0 to 42 give an axis of -1 to 43;
            // with no points both ends are 0.
            graphData.XAxisMaximum = dataPoints.Any() ? dataPoints.Max(t => t.X) + 1 : 0;
            graphData.XAxisMinimum = dataPoints.Any() ? dataPoints.Min(t => t.X) - 1 : 0;
            // Y ignores NaN gaps; the top is one above the highest value times 1.2 and the bottom
            // one below the lowest, e.g. values 50 to 70 give 49 to 85.2.
            graphData.YAxisMaximum = dataPoints.Any(p => !double.IsNaN(p.Y)) ? (dataPoints.Where(p => !double.IsNaN(p.Y)).Max(t => t.Y) + 1) * 1.2 : 0;
            graphData.YAxisMinimum = dataPoints.Any(p => !double.IsNaN(p.Y)) ? dataPoints.Where(p => !double.IsNaN(p.Y)).Min(t => t.Y) - 1 : 0;
            // When both ends are equal, as with no points where both are 0, the maximum is raised
            // by one so the axis keeps a non-zero span.
            graphData.XAxisMaximum = graphData.XAxisMinimum.Equals(graphData.XAxisMaximum)
                ? graphData.XAxisMaximum + 1
                : graphData.XAxisMaximum;

            graphData.YAxisMaximum = graphData.YAxisMinimum.Equals(graphData.YAxisMaximum)
                ? graphData.YAxisMaximum + 1
                : graphData.YAxisMaximum;

            // The today marker is a two-point vertical segment at batchDay spanning the final Y
            // range; it is built after the ranges are set, so it does not widen them.
            var todaySeriesData = new List<IGraphSeriesData>();
            todaySeriesData.Add(new GraphSeriesPoint(batchDay, graphData.YAxisMinimum));
            todaySeriesData.Add(new GraphSeriesPoint(batchDay, graphData.YAxisMaximum));

            var todaySeries = new GraphSeries
            {
                Title = ProductionsStrings.DailyInput_Today,
                LineType = GraphData.LineType.TodayLine,
                StrokeThickness = 2,
                SeriesData = todaySeriesData
            };

            graphData.Series.Add(todaySeries);

            return graphData;
        }



        /// <summary>
        /// Wraps the averaged value in a LocationHumidity as TodayHumidity so HumidityProperty
        /// converts it before it is plotted at the given day.
        /// </summary>
        private GraphSeriesPoint CreateActualGraphDayData(decimal? humidityToday, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            var obj = new LocationHumidity { TodayHumidity = humidityToday };
            var humidityProperty = new HumidityProperty { Obj = obj };
            humidityProperty.Initialize();
            return new GraphSeriesPoint(day, (double)humidityProperty.SafeConvertedNumericValue);
        }

        /// <summary>
        /// Aggregate path: binds AvgProperty to the aggregate record and follows the same
        /// initialize-then-read sequence as the raw path.
        /// </summary>
        private GraphSeriesPoint CreateActualAggrGraphDayData(LocationHumidityDailyAggr obj, ProductionData prodData, int day, long startOfDayTick, long endOfDayTick)
        {
            var humidityProperty = new AvgProperty { Obj = obj };
            humidityProperty.Initialize();
            return new GraphSeriesPoint(day, (double)humidityProperty.SafeConvertedNumericValue);
        }

        #endregion
    }
}
