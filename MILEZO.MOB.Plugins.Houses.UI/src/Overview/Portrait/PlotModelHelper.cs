/*
 * Builds OxyPlot chart models from GraphData through extension methods: one builds a horizontal
 * bar chart, the other a line chart whose series are tied to keyed axes. Both apply the same base
 * styling, with background, text and border colours read from Android colour resources through the
 * given Context and converted by ColorToOxyColor. Both also set NaN plot margins, which OxyPlot
 * treats as automatic. Each GraphData series becomes one OxyPlot series. The axis ranges come from
 * the data's minimum and maximum, and zooming and panning are turned off on every axis.
 */
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.MOB.Axes;
using OxyPlot.Series;
using OxyPlot.Xamarin.Android;
using Color = Android.Graphics.Color;
using HorizontalLineSeries = OxyPlot.HorizontalLineSeries;
using LineSeries = OxyPlot.Series.LineSeries;
using MarkerType = OxyPlot.MarkerType;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait
{
    public static class PlotModelHelper
    {
        public static PlotModel ToBarChartModel(this GraphData data, Context context)
        {
            var model = new PlotModel();

            //Background
            model.Background =
                ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.white_background)));
            //TITLE
            model.TitleFontSize = 10;
            //TEXT COLOR
            model.TextColor =
                ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal)));
            //BORDER
            model.PlotAreaBorderColor =
                ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.graph_border)));
            //PLOT AREA
            model.PlotMargins = new OxyThickness(double.NaN, double.NaN, double.NaN, double.NaN);

            foreach (var series in data.Series)
            {
                // Labels move inside the bar, in light blue instead of black, when the series'
                // largest value exceeds half the axis maximum. With XAxisMaximum 10, a peak of 6
                // puts labels inside and a peak of 4 keeps them outside. The check is per series,
                // so all bars of a series share one placement.
                var isValueOutOfBoundry = series.Data.Select(p => p.Value).Max() > (data.XAxisMaximum / 2);
                // Bars are filled black for series of type Aim and orange for any other type.
                var barSeries = new BarSeries
                {
                    FillColor =
                        ColorToOxyColor(new Color(ContextCompat.GetColor(context,
                            series.Type == BarType.Aim ? Resource.Color.graph_line_black : Resource.Color.graph_line_orange))),
                    Title = series.Title,
                    //LABELS HANDLING
                    BarWidth = 0.3f,
                    LabelPlacement = isValueOutOfBoundry ? LabelPlacement.Inside : LabelPlacement.Outside,
                    LabelFormatString = "{0:0.00}",
                    LabelMargin = 10d,
                    TextColor =
                        ColorToOxyColor(new Color(ContextCompat.GetColor(context,
                            isValueOutOfBoundry
                                ? Resource.Color.textview_lightblue
                                : Resource.Color.textview_black_normal))),
                    FontSize = (double)12,
                };
                // Category index -1 lets OxyPlot place each item by its position in the list.
                barSeries.Items.AddRange(series.Data.Select(x => new BarItem(x.Value, -1)));
                model.Series.Add(barSeries);
            }
            //LEGEND
            model.LegendPlacement = LegendPlacement.Outside;
            // The legend sits outside the plot at the bottom right, laid out in a row, and lists
            // series in reverse order.
            model.LegendPosition = LegendPosition.BottomRight;
            model.LegendOrientation = LegendOrientation.Horizontal;
            model.LegendItemOrder = LegendItemOrder.Reverse;

            model.LegendBackground =
                ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.general_background)));
            //AXIS
            var xAxis = new LinearAxis()
            {
                Position = AxisPosition.Bottom,
                Minimum = data.XAxisMinimum,
                Maximum = data.XAxisMaximum,
                FontSize = 8,
                IsZoomEnabled = false,
                IsPanEnabled = false,
            };
            // The value axis is at the bottom and the category axis on the left, which makes the
            // bars horizontal; the category axis carries a single empty label.
            var yAxis = new CategoryAxis()
            {
                Position = AxisPosition.Left,
               FontSize = 8,
                ItemsSource = new[] { string.Empty },
                IsZoomEnabled = false,
                IsPanEnabled = false,
            };

            model.Axes.Add(xAxis);
            model.Axes.Add(yAxis);
            return model;
        }

        /// <summary>
        /// Unlike the bar chart, both axes here are numeric, and the x axis gets 10% padding at
        /// each end.
        /// </summary>
        public static PlotModel ToLineChartModel(this GraphData data, Context context)
        {
            var model = new PlotModel();

            //Background
            model.Background =
                ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.white_background)));
            //TITLE
            model.TitleFontSize = 10;
            //TEXT COLOR
            model.TextColor =
                ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal)));
            //BORDER
            model.PlotAreaBorderColor =
                ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.graph_border)));
            //PLOT AREA
            model.PlotMargins = new OxyThickness(double.NaN, double.NaN, double.NaN, double.NaN);
            //AXIS
            var xAxis = new PrecisionLinearAxis()
            {
                Position = AxisPosition.Bottom,
                Minimum = data.XAxisMinimum,
                Maximum = data.XAxisMaximum,
                MaximumPadding = 0.1,
                MinimumPadding = 0.1,
                TextColor =
                    ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal))),
                FontSize = 8,
                Key = data.XAxisKey,
                Unit = string.IsNullOrEmpty(data.XAxisUnit) ? null : data.XAxisUnit,
                Precision = data.XAxisPrecision,
                IsZoomEnabled = false,
                IsPanEnabled = false
            };
            // If YAxisMaximum is 0, the steps fall back to 1 and 0.5 so they stay positive.
            // Otherwise the major and minor steps both equal half the maximum, rounded to one
            // decimal; a maximum of 5 gives 2.5.
            var majorGridLinesStepYAxis = data.YAxisMaximum == 0 ? 1d : System.Math.Round((data.YAxisMaximum / 2), 1);
            var minorGridLinesStepYAxis = data.YAxisMaximum == 0 ? 0.5d : System.Math.Round((data.YAxisMaximum / 2), 1);

            // An empty unit string is stored as null; Key must match the YAxisKey the series below
            // reference.
            var yAxis = new PrecisionLinearAxis()
            {
                Position = AxisPosition.Left,
                MajorStep = majorGridLinesStepYAxis,
                MinorStep = minorGridLinesStepYAxis,
                Minimum = data.YAxisMinimum,
                Maximum = data.YAxisMaximum,
                TextColor =
                    ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal))),
                FontSize = 8,
                MajorGridlineColor =
                    ColorToOxyColor(new Color(ContextCompat.GetColor(context, Resource.Color.graph_border))),
                MajorGridlineStyle = LineStyle.Solid,
                TicklineColor =
                    ColorToOxyColor(new Color(ContextCompat.GetColor(context,
                        Resource.Color.textview_black_normal))),
                Title = data.YAxisTitle,
                Key = data.YAxisKey,
                Unit = string.IsNullOrEmpty(data.YAxisUnit) ? null : data.YAxisUnit,
                Precision = data.YAxisPrecision,
                IsZoomEnabled = false,
                IsPanEnabled = false
            };

            foreach (var series in data.Series)
            {
                // Each series reads series.Data through ItemsSource, using properties named X and
                // Y, and plots against the two axes through their keys. Every series gets the same
                // orange colour and a stroke of 2.
                var horizontalLine = new HorizontalLineSeries
                {
                    YAxisKey = yAxis.Key,
                    XAxisKey = xAxis.Key,
                    MarkerType = MarkerType.None,
                    FontSize = 8,
                    DataFieldX = "X",
                    DataFieldY = "Y",
                    ItemsSource = series.Data,
                    Title = series.Title,
                    LineStyle = LineStyle.Solid,
                    StrokeThickness = 2,
                    Color =
                        ColorToOxyColor(new Color(ContextCompat.GetColor(context,
                            Resource.Color.graph_line_orange)))
                };
                model.Series.Add(horizontalLine);
            }
            // The axes are added after the series, and the series find them by key.
            model.Axes.Add(xAxis);
            model.Axes.Add(yAxis);

            return model;
        }

        public static OxyColor ColorToOxyColor(Color value)
        {
            // Alpha is dropped, because FromRgb builds a fully opaque colour from the red, green
            // and blue channels only.
            return OxyColor.FromRgb(value.R, value.G, value.B);
        }
    }
}
