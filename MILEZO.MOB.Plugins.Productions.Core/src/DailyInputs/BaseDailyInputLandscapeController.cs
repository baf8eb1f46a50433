/*
 * Base class for landscape views that plot daily production data. It re-raises the connection
 * manager's state changes as its own ConnectionStateChanged event while initialized. Subclasses
 * produce GraphData through GetData and can push later updates through OnDataUpdated. GetGraphData
 * builds a chart from the axis metadata and the supplied series, derives the axis ranges from the
 * plotted points, and then adds a vertical today line at the batch day that spans the whole Y
 * range.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Productions;
using MOB.Common.TaskAction;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public abstract class BaseDailyInputLandscapeController : CoreController
    {
        private readonly ConnectionManager mConnectionManager;

        /// <summary>
        /// Hidden numeric metadata with the id "batchday", built once in the constructor for
        /// subclasses to use as an axis key.
        /// </summary>
        protected ObjMetadata BatchDayMetadata { get; private set; }

        public event EventHandler<StateChangedEventArgs> ConnectionStateChanged;

        public event Action<MilezoEventArgs<GraphData>> DataUpdated;

        public BaseDailyInputLandscapeController(ITaskSchedulerProvider schedulerProvider, ConnectionManager connectionManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mConnectionManager = connectionManager;

            BatchDayMetadata = new ObjMetadata()
            {
                Id = "batchday",
                DisplayName = String.Empty,
                ValueType = DataType.Numeric,
                Precision = 00,
                Visible = false,
            };
        }

        /// <summary>
        /// Initialize and Uninitialize must be called in pairs. Each call to Initialize adds one
        /// more handler, so repeated calls raise the event more than once.
        /// </summary>
        public void Initialize()
        {
            mConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
        }

        public void Uninitialize()
        {
            mConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
        }

        public ConnectionStateType ConnectionState => mConnectionManager.State.Name;

        public abstract string GetTitle();

        public abstract Task<MilezoEventArgs<GraphData>> GetData(ProductionData prodData);

        protected void OnDataUpdated(MilezoEventArgs<GraphData> e)
        {
            DataUpdated?.Invoke(e);
        }

        /// <summary>
        /// Forwards the event with the connection manager's original sender and arguments.
        /// </summary>
        private void ConnectionManager_ConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            ConnectionStateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Builds the chart with the given series, the axis bounds, and one extra series holding
        /// the today line at batchDay.
        /// </summary>
        protected GraphData GetGraphData(
            string seriesTitle,
            string xAxisTitle,
            string yAxisTitle,
            ObjMetadata xAxisMetadata,
            ObjMetadata yAxisMetadata,
            int batchDay,
            List<GraphSeries> series)
        {
            GraphData graphData = new GraphData()
            {
                XAxisTitle = xAxisTitle,
                YAxisTitle = yAxisTitle,
                FontSize = 10,
                XAxisKey = xAxisMetadata.Id,
                YAxisKey = yAxisMetadata.Id,
                XAxisPrecision = xAxisMetadata.Precision,
                YAxisPrecision = yAxisMetadata.Precision,
                XAxisUnit = xAxisMetadata.Unit.Symbol,
                YAxisUnit = yAxisMetadata.Unit.Symbol,
            };

            if (series != null && series.Count > 0)
            {
                graphData.Series.AddRange(series);
            }

            // Flattens every point of every series so the bounds cover all lines together. Series
            // with null data are skipped.
            var allData = graphData.Series
                .Where(p => p.SeriesData != null)
                .SelectMany(p => p.SeriesData)
                .ToList();

            // X bounds add one unit of padding on each side. For example, points at days 1 to 5
            // give a range of 0 to 6. With no points, both bounds are 0.
            graphData.XAxisMaximum = allData.Any()
                ? allData.Max(t => t.X) + 1
                : 0d;

            graphData.XAxisMinimum = allData.Any()
                ? allData.Min(t => t.X) - 1
                : 0;

            // NaN Y values are ignored. The top bound adds 1 and then scales by 1.2, and the
            // bottom bound subtracts 1. For example, Y values 10 and 20 give 9 to 25.2.
            graphData.YAxisMaximum = allData.Any(a => !double.IsNaN(a.Y))
                ? (allData.Where(p => !double.IsNaN(p.Y)).Max(t => t.Y) + 1) * 1.2
                : 0d;

            graphData.YAxisMinimum = allData.Any(a => !double.IsNaN(a.Y))
                ? allData.Where(p => !double.IsNaN(p.Y)).Min(t => t.Y) - 1
                : 0d;

            // When the bounds collide, the maximum is raised by 1 so the range is never empty.
            // With no points this turns 0 to 0 into 0 to 1. If every Y value is -11, the bounds
            // come out as -12 and -12, and the maximum becomes -11.
            graphData.XAxisMaximum = graphData.XAxisMinimum.Equals(graphData.XAxisMaximum)
                ? graphData.XAxisMaximum + 1
                : graphData.XAxisMaximum;

            graphData.YAxisMaximum = graphData.YAxisMinimum.Equals(graphData.YAxisMaximum)
                ? graphData.YAxisMaximum + 1
                : graphData.YAxisMaximum;

            // The today line is built after the bounds are fixed, so it spans exactly the computed
            // Y range without changing it.
            var batchDaySeriesData = new List<IGraphSeriesData>();
            batchDaySeriesData.Add(new GraphSeriesPoint(batchDay, graphData.YAxisMinimum));
            batchDaySeriesData.Add(new GraphSeriesPoint(batchDay, graphData.YAxisMaximum));

            var batchDaySeries = new GraphSeries()
            {
                Title = seriesTitle,
                LineType = GraphData.LineType.TodayLine,
                StrokeThickness = 2,
                SeriesData = batchDaySeriesData
            };

            graphData.Series.Add(batchDaySeries);

            return graphData;
        }
    }
}
