/*
 * Builds a temperature graph over a production's batch days: an actual point for each day up to
 * today, and aim minimum and maximum points from the curve profile for every day in the range. An
 * actual value comes from the average of raw location temperatures for the day. If there are none,
 * it comes from the inside-sensor daily aggregate covering the day; if that is also missing, the
 * point is NaN. Each value passes through a temperature property object built with the application
 * settings, and its SafeConvertedNumericValue is plotted. Series are added only when they have
 * points, and the result goes to the base GetGraphData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.Properties;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OxyPlot;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Landscape
{
    public class TemperatureLandscapeController : BaseDailyInputLandscapeController
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly LocationTemperatureManager mTemperatureManager;
        private readonly LocationTemperatureDailyAggrManager mAggregateManager;
        private readonly ProductionsHelper mProductionHelper;
        private readonly FarmTimeZoneHelper mTimezoneHelper;
        private readonly CurveClimateValueManager mCurveClimateValueManager;

        public override string GetTitle()
        {
            return ProductionsStrings.DailyInput_Temperature_Title;
        }

        public TemperatureLandscapeController(ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            LocationTemperatureManager temperatureManager,
            LocationTemperatureDailyAggrManager aggregateManager,
            CurveClimateValueManager curveClimateValueManager,
            ProductionsHelper productionHelper,
            FarmTimeZoneHelper timezoneHelper)
            : base(schedulerProvider, connectionManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mTemperatureManager = temperatureManager;
            mAggregateManager = aggregateManager;
            mProductionHelper = productionHelper;
            mTimezoneHelper = timezoneHelper;
            mCurveClimateValueManager = curveClimateValueManager;
        }

        /// <summary>
        /// Runs CreateResult on the controller's scheduler inside one readable unit of work,
        /// disposed once the result is built.
        /// </summary>
        public override Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData)
        {
            return PerformTask("TemperatureLandscapeController.GetData",
                ct =>
                {
                    using (var readableDb = mDbService.CreateReadable())
                    {
                        return Task.FromResult(CreateResult(readableDb, prodData));
                    }
                });
        }

        private MilezoEventArgs<GraphData> CreateResult(DatabaseUnitOfWork readableDb, ProductionData prodData)
        {
            var actualData = new List<IGraphSeriesData>();
            var minCurveData = new List<IGraphSeriesData>();
            var maxCurveData = new List<IGraphSeriesData>();
            // Last plotted day. Example: MaxBatchDay 42 and MoveInAge 1 give 43, so the loop runs
            // from RootBatchDay to 43 inclusive.
            var maxBatchDay = prodData.MaxBatchDay + prodData.MoveInAge;
            // Derived from the current UTC ticks; later days get aim points but no actual point.
            var todayBatchDay = mProductionHelper.GetBatchDayFromTick(prodData, DateTime.UtcNow.Ticks);
            // Curve values for the whole range are fetched once and matched to each day at the
            // FirstOrDefault below.
            var curveData = mCurveClimateValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId,
                prodData.RootBatchDay, maxBatchDay);
            for (var day = prodData.RootBatchDay; day <= maxBatchDay; day++)
            {
                if (day <= todayBatchDay)
                {
                    var startOfDayTick = mProductionHelper.GetBatchDayStartTick(prodData, day);
                    var endOfDayTick = mProductionHelper.GetBatchDayEndTick(prodData, day);
                    // Clips the day's start to the production's root activity tick. Example: a day
                    // starting at 00:00 with the root at 09:00 is queried from 09:00.
                    var fromTick = startOfDayTick < prodData.RootActivityTick ? prodData.RootActivityTick : startOfDayTick;
                    var toTick = endOfDayTick;
                    // The Any query only tests whether readings exist; the full list is loaded
                    // just when it does.
                    if (mTemperatureManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, fromTick, toTick).Any())
                    {
                        var locationTemps = mTemperatureManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);
                        var avgTemp = mProductionHelper.GetAverageTemperature(locationTemps);
                        actualData.Add(CreateActualGraphDayData(avgTemp, prodData, day, startOfDayTick, endOfDayTick));
                    }
                    else
                    {
                        // The fallback looks for an aggregate whose FromTick..ToTick range
                        // contains the UTC start of day of fromTick, limited to inside-placed
                        // sensors, and takes the first match.
                        var startOfBatchDay = mTimezoneHelper.GetUtcStartOfDayTick(fromTick);
                        var dailyAggr = mAggregateManager.GetAllQuery(readableDb).Where(x => x.LocationId == prodData.LocationId && x.FromTick <= startOfBatchDay && x.ToTick >= startOfBatchDay && x.SensorPlacement == (int)SensorPlacement.Inside).FirstOrDefault();
                        actualData.Add(dailyAggr != null
                            ? CreateActualAggrGraphDayData(dailyAggr, prodData, day, startOfDayTick, endOfDayTick)
                            : new GraphSeriesPoint(day, double.NaN));
                    }
                }
                var curveValue = curveData.FirstOrDefault(p => p.Day == day);
                if (curveValue != null)
                {
                    // The curve's minimum goes through TemperatureMinProperty bound to the curve
                    // value, so the plotted number is the property's converted value, not the raw
                    // TemperatureMin.
                    var minTemp = new TemperatureMinProperty(mAppSettings)
                    {
                        Obj = curveValue,
                        NumericValue = curveValue.TemperatureMin
                    };
                    minTemp.Initialize();
                    minCurveData.Add(new GraphSeriesPoint(day, (double)minTemp.SafeConvertedNumericValue));

                    // Maximum handled the same way as the minimum; a day with no curve value gets
                    // no aim points at all.
                    var maxTemp = new TemperatureMaxProperty(mAppSettings)
                    {
                        Obj = curveValue,
                        NumericValue = curveValue.TemperatureMax
                    };
                    maxTemp.Initialize();
                    maxCurveData.Add(new GraphSeriesPoint(day, (double)maxTemp.SafeConvertedNumericValue));
                }
            }
            // Used only for its metadata: the precision of each series and the value axis metadata
            // passed to GetGraphData.
            var tempProp = new TemperatureProperty(mAppSettings);
            tempProp.Initialize();

            var series = new List<GraphSeries>();
            // Series are added in the order actual, aim minimum, aim maximum, each only when it
            // has at least one point.
            if (actualData.Count > 0)
                series.Add(new GraphSeries
                {
                    Title = ProductionsStrings.DailyInput_Actual,
                    LineType = GraphData.LineType.ActualLine1,
                    StrokeThickness = 2.0,
                    Precision = tempProp.Metadata.Precision,
                    SeriesData = actualData
                });
            if (minCurveData.Count > 0)
                series.Add(new GraphSeries
                {
                    Title = ProductionsStrings.DailyInput_Aim_Min,
                    LineType = GraphData.LineType.AimLine1,
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Precision = tempProp.Metadata.Precision,
                    SeriesData = minCurveData
                });
            if (maxCurveData.Count > 0)
                series.Add(new GraphSeries
                {
                    Title = ProductionsStrings.DailyInput_Aim_Max,
                    LineType = GraphData.LineType.AimLine1,
                    LineStyle = LineStyle.Dash,
                    StrokeThickness = 2.0,
                    Precision = tempProp.Metadata.Precision,
                    SeriesData = maxCurveData
                });

            // Passes the labels, BatchDayMetadata, the temperature metadata, todayBatchDay and the
            // series to the base GetGraphData.
            return new MilezoEventArgs<GraphData>
            {
                Data = GetGraphData(ProductionsStrings.DailyInput_Today, ProductionsStrings.DailyInput_BatchDay, ProductionsStrings.DailyInput_Temperature_Title, BatchDayMetadata, tempProp.Metadata, todayBatchDay, series),
            };
        }

        /// <summary>
        /// Wraps the average in a LocationTemperature as TodayTemperature, so that
        /// TemperatureProperty converts it the same way as a stored reading.
        /// </summary>
        private GraphSeriesPoint CreateActualGraphDayData(decimal? temperatureToday, ProductionData prodData, int day, long startOfDayTick,
            long endOfDayTick)
        {
            var obj = new LocationTemperature
            {
                TodayTemperature = temperatureToday
            };
            var prop = new TemperatureProperty(mAppSettings)
            {
                Obj = obj
            };
            prop.Initialize();
            return new GraphSeriesPoint(day, (double)prop.SafeConvertedNumericValue);
        }

        /// <summary>
        /// Plots the aggregate through AvgProperty, so the value taken is the one that property
        /// reads from the aggregate record.
        /// </summary>
        private GraphSeriesPoint CreateActualAggrGraphDayData(LocationTemperatureDailyAggr obj, ProductionData prodData, int day, long startOfDayTick,
               long endOfDayTick)
        {
            var avgProp = new AvgProperty(mAppSettings)
            {
                Obj = obj
            };
            avgProp.Initialize();
            return new GraphSeriesPoint(day, (double)avgProp.SafeConvertedNumericValue);
        }
    }
}
