/*
 * Builds OxyPlot models for the daily input graphs. GetEmptyModel makes a styled model with its
 * legend shown, and AddSeriesToPlot fills a model from a GraphData. For each series,
 * AddSeriesToPlot reuses or creates a bottom axis and a left axis, matched by the GraphData axis
 * keys, so all series with the same keys share one pair of axes. It then adds a
 * HorizontalLineSeries whose colour and marker follow the series line type. After all series are
 * added it clamps each axis's absolute range and updates the model; it can be called again on the
 * same model with other keys to add more axes.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using System;
using System.Linq;
using MILEZO.Shared.Core;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.MOB.Axes;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    public static class PlotModelHelper
    {
        /// <summary>
        /// Colours come from Android resources through ContextCompat and are converted to OxyColor,
        /// so the context must be able to resolve those resource ids.
        /// </summary>
        public static PlotModel GetEmptyModel(Context context)
        {
            var model = new PlotModel()
            {
                IsLegendVisible = true,
                TitleFontSize = 10,
                LegendFontSize = 10,
                PlotAreaBorderColor = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_border)).ToOxyColor(),
                Background = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.white_background)).ToOxyColor()
            };
            // NaN margins leave OxyPlot to size each plot margin from the axis labels and titles
            // instead of using fixed widths.
            model.PlotMargins = new OxyThickness(Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            return model;
        }

        /// <summary>
        /// Every entry of data.Series becomes one series on the model, and all of them are bound to
        /// the same two axis keys from data, so one GraphData describes one chart area. Axes and
        /// series already on the model are left in place.
        /// </summary>
        public static void AddSeriesToPlot(PlotModel model, GraphData data, Context context)
        {
            foreach (var series in data.Series)
            {
                // Only a bottom LinearAxis with the same key is reused; an axis with that key at
                // another position, or of another type, is not matched, and a second axis is
                // created. On the first series the lookup misses, and later series find the axis
                // just added.
                var xAxis = model.Axes.FirstOrDefault(a => a is LinearAxis && a.Position == AxisPosition.Bottom && a.Key == data.XAxisKey) as LinearAxis;
                if (xAxis == null)
                {
                    // AddXAxis adds the axis to model.Axes and hands it back, so the key set on
                    // the new series below always refers to an axis on the model.
                    AddXAxis(context, model, data, series, out xAxis);
                }
                var yAxis = model.Axes.FirstOrDefault(a => a is LinearAxis && a.Position == AxisPosition.Left && a.Key == data.YAxisKey) as LinearAxis;
                if (yAxis == null)
                {
                    AddYAxis(context, model, data, series, out yAxis);
                }
                // Seven line types are handled. Each builds a HorizontalLineSeries with the same
                // bindings: X and Y fields on SeriesData, the shared axis keys, and the series'
                // precision, style and thickness. They differ only in colour, in marker and, for
                // TodayLine, in HideTracker. A line type outside these cases adds no series,
                // though its axes are still created.
                switch (series.LineType)
                {
                    // Aim lines carry no markers.
                    case GraphData.LineType.AimLine1:
                        var line = new OxyPlot.HorizontalLineSeries
                        {
                            FontSize = data.FontSize,
                            DataFieldX = "X",
                            DataFieldY = "Y",
                            Title = series.Title,
                            YAxisKey = yAxis.Key,
                            XAxisKey = xAxis.Key,
                            Precision = series.Precision,
                            ItemsSource = series.SeriesData,
                            LineStyle = series.LineStyle,
                            StrokeThickness = series.StrokeThickness,
                            Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_darkgray)).ToOxyColor(),
                            MarkerType = MarkerType.None,
                        };
                        model.Series.Add(line);
                        break;
                    // Uses the same blue resource as ActualLine2, so the two are told apart only
                    // by the marker.
                    case GraphData.LineType.AimLine2:
                        var blueLine = new OxyPlot.HorizontalLineSeries
                        {
                            FontSize = data.FontSize,
                            DataFieldX = "X",
                            DataFieldY = "Y",
                            Title = series.Title,
                            YAxisKey = yAxis.Key,
                            XAxisKey = xAxis.Key,
                            Precision = series.Precision,
                            ItemsSource = series.SeriesData,
                            LineStyle = series.LineStyle,
                            StrokeThickness = series.StrokeThickness,
                            Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_blue)).ToOxyColor(),
                            MarkerType = MarkerType.None,
                        };
                        model.Series.Add(blueLine);
                        break;
                    case GraphData.LineType.AimLine3:
                        var pinkLine = new OxyPlot.HorizontalLineSeries
                        {
                            FontSize = data.FontSize,
                            DataFieldX = "X",
                            DataFieldY = "Y",
                            Title = series.Title,
                            YAxisKey = yAxis.Key,
                            XAxisKey = xAxis.Key,
                            Precision = series.Precision,
                            ItemsSource = series.SeriesData,
                            LineStyle = series.LineStyle,
                            StrokeThickness = series.StrokeThickness,
                            Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_pink)).ToOxyColor(),
                            MarkerType = MarkerType.None,
                        };
                        model.Series.Add(pinkLine);
                        break;
                    // HideTracker makes PlotTracker skip drawing its crosshair and label box when
                    // this series is hit.
                    case GraphData.LineType.TodayLine:
                        var blackLine = new OxyPlot.HorizontalLineSeries
                        {
                            FontSize = data.FontSize,
                            DataFieldX = "X",
                            DataFieldY = "Y",
                            Title = series.Title,
                            YAxisKey = yAxis.Key,
                            XAxisKey = xAxis.Key,
                            Precision = series.Precision,
                            ItemsSource = series.SeriesData,
                            LineStyle = series.LineStyle,
                            StrokeThickness = series.StrokeThickness,
                            Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_black)).ToOxyColor(),
                            MarkerType = MarkerType.None,
                            HideTracker = true,
                        };
                        model.Series.Add(blackLine);
                        break;
                    // Actual lines draw a circle at every data point.
                    case GraphData.LineType.ActualLine1:
                        var orangePlot = new OxyPlot.HorizontalLineSeries
                        {
                            FontSize = data.FontSize,
                            DataFieldX = "X",
                            DataFieldY = "Y",
                            Title = series.Title,
                            YAxisKey = yAxis.Key,
                            XAxisKey = xAxis.Key,
                            Precision = series.Precision,
                            ItemsSource = series.SeriesData,
                            LineStyle = series.LineStyle,
                            StrokeThickness = series.StrokeThickness,
                            Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_orange)).ToOxyColor(),
                            MarkerType = MarkerType.Circle,
                        };
                        model.Series.Add(orangePlot);
                        break;
                    case GraphData.LineType.ActualLine2:
                        var bluePlot = new OxyPlot.HorizontalLineSeries
                        {
                            FontSize = data.FontSize,
                            DataFieldX = "X",
                            DataFieldY = "Y",
                            Title = series.Title,
                            YAxisKey = yAxis.Key,
                            XAxisKey = xAxis.Key,
                            Precision = series.Precision,
                            ItemsSource = series.SeriesData,
                            LineStyle = series.LineStyle,
                            StrokeThickness = series.StrokeThickness,
                            Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_blue)).ToOxyColor(),
                            MarkerType = MarkerType.Circle,
                        };
                        model.Series.Add(bluePlot);
                        break;
                    case GraphData.LineType.ActualLine3:
                        var redPlot = new OxyPlot.HorizontalLineSeries
                        {
                            FontSize = data.FontSize,
                            DataFieldX = "X",
                            DataFieldY = "Y",
                            Title = series.Title,
                            YAxisKey = yAxis.Key,
                            XAxisKey = xAxis.Key,
                            Precision = series.Precision,
                            ItemsSource = series.SeriesData,
                            LineStyle = series.LineStyle,
                            StrokeThickness = series.StrokeThickness,
                            Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_red)).ToOxyColor(),
                            MarkerType = MarkerType.Circle,
                        };
                        model.Series.Add(redPlot);
                        break;
                }
            }

            // Runs after all series exist. Where an axis has a non-empty actual range, its
            // absolute limits are set to that range, so pan and zoom cannot move beyond it. An
            // axis whose actual minimum equals its maximum keeps the absolute limits it already
            // has.
            foreach (var axis in model.Axes)
            {
                if (axis.ActualMaximum != axis.ActualMinimum)
                {
                    axis.AbsoluteMaximum = axis.ActualMaximum;
                    axis.AbsoluteMinimum = axis.ActualMinimum;
                }
            }

            ((IPlotModel)model).Update(true);
        }

        /// <summary>
        /// Creates the bottom axis as a PrecisionLinearAxis carrying GraphData's X precision.
        /// GraphData's minimum and maximum become hard limits, with 10 percent padding on each
        /// side. An empty unit is turned into null, so it is treated the same as no unit.
        /// </summary>
        private static void AddXAxis(Context context, PlotModel model, GraphData data, GraphSeries series, out LinearAxis xAxis)
        {
            xAxis = new PrecisionLinearAxis
            {
                Position = AxisPosition.Bottom,
                MaximumPadding = 0.1, //0.1 is 10% above the maximum value in the data
                MinimumPadding = 0.1, //0.1 is 10% below the minimum value in the data
                AbsoluteMinimum = data.XAxisMinimum,
                AbsoluteMaximum = data.XAxisMaximum,
                AxisTitleDistance = 10,
                TextColor = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal)).ToOxyColor(),
                FontSize = data.FontSize,
                Title = data.XAxisTitle,
                Key = data.XAxisKey,
                Unit = !String.IsNullOrEmpty(data.XAxisUnit) ? data.XAxisUnit : null,
                Precision = data.XAxisPrecision
            };
            model.Axes.Add(xAxis);
        }

        /// <summary>
        /// Creates the left axis the same way but with no padding set, and with solid major
        /// gridlines and tick lines. The gridlines come only from this axis, because the bottom
        /// axis sets none.
        /// </summary>
        private static void AddYAxis(Context context, PlotModel model, GraphData data, GraphSeries series, out LinearAxis yAxis)
        {
            yAxis = new PrecisionLinearAxis
            {
                Position = AxisPosition.Left,
                AbsoluteMinimum = data.YAxisMinimum,
                AbsoluteMaximum = data.YAxisMaximum,
                AxisTitleDistance = 10,
                TextColor = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal)).ToOxyColor(),
                FontSize = data.FontSize,
                MajorGridlineColor = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_border)).ToOxyColor(),
                MajorGridlineStyle = LineStyle.Solid,
                TicklineColor = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal)).ToOxyColor(),
                Title = data.YAxisTitle,
                Key = data.YAxisKey,
                Unit = !String.IsNullOrEmpty(data.YAxisUnit) ? data.YAxisUnit : null,
                Precision = data.YAxisPrecision
            };

            model.Axes.Add(yAxis);
        }
    }
}
