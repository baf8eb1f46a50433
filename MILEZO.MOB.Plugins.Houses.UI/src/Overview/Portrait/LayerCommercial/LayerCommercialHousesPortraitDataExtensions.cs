/*
 * Builds the three OxyPlot bar charts for a layer-commercial house row from a
 * HousesPortraitDataLayerCommercial instance, resolving every color from Android color resources
 * through the context. Each chart model follows the same recipe: a PlotModel with an outside
 * bottom legend, a black series for one figure and an orange series for its counterpart, a linear
 * value axis at the bottom bounded by that chart's own min and max from the data, and a category
 * axis on the left. GetLabelPlacement decides for each bar whether its value label sits inside or
 * outside the bar, and the label color follows that choice.
 */
using System;
using Android.Content;
using Android.Support.V4.Content;
using MILEZO.MOB.Plugins.Houses.Core.Overview;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace MILEZO.MOB.Plugins.Houses.UI.Overview.Portrait.LayerCommercial
{
    public static class LayerCommercialHousesPortraitDataExtensions
    {
        /// <summary>
        /// Chart 1 compares egg class B (black) with class A (orange). Each series holds one bar,
        /// so both bars share the single category of the hidden left axis and sit side by side; the
        /// format "{0:0}" rounds the value labels to whole numbers.
        /// </summary>
        public static PlotModel GetChart1Model(this HousesPortraitDataLayerCommercial data, Context context)
        {
            // Legend entries are listed in reverse series order, so the orange series, added
            // second, appears first. The plot area border has zero thickness, so its color only
            // shows if the thickness is raised.
            var plotModel = new PlotModel
            {
                LegendPlacement = LegendPlacement.Outside,
                LegendPosition = LegendPosition.BottomCenter,
                LegendOrientation = LegendOrientation.Horizontal,
                LegendItemOrder = LegendItemOrder.Reverse,
                LegendBorderThickness = 1,
                IsLegendVisible = true,
                LegendFontSize = 10,
                LegendMargin = 0,
                LegendPadding = 0,
                TextColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal))),
                PlotAreaBorderThickness = new OxyThickness(0),
                PlotAreaBorderColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color003)))
            };

            var series1 = new BarSeries
            {
                BarWidth = 0.3f,
                FillColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_black))),
                StrokeColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_black))),
                IsStacked = false,
                Title = Core.Resources.HousesStrings.Houses_ClassB
            };
            // The placement must be set before TextColor below, because the color is picked from
            // it: inside labels get light blue text drawn on the bar, outside labels the normal
            // black text. With Chart1Max 1000, a class B value of 700 goes inside and 400 goes
            // outside.
            series1.LabelPlacement = GetLabelPlacement(data.EggClassB, data.Chart1Max);
            series1.LabelFormatString = "{0:0}";
            series1.LabelMargin = 10;
            series1.TextColor =
                ColorToOxyColor(
                    new Android.Graphics.Color(
                        ContextCompat.GetColor(context,
                            series1.LabelPlacement == LabelPlacement.Outside
                                ? Resource.Color.textview_black_normal
                                : Resource.Color.textview_lightblue)));
            series1.FontSize = 11;
            // A category index of -1 makes OxyPlot place the item by its position in the series,
            // here category 0.
            series1.Items.Add(new BarItem((double) data.EggClassB, -1));
            plotModel.Series.Add(series1);

            var series2 = new BarSeries
            {
                BarWidth = 0.3f,
                FillColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_orange))),
                StrokeColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_orange))),
                IsStacked = false,
                Title = Core.Resources.HousesStrings.Houses_ClassA
            };
            series2.LabelPlacement = GetLabelPlacement(data.EggClassA, data.Chart1Max);
            series2.LabelFormatString = "{0:0}";
            series2.LabelMargin = 10;
            series2.TextColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context,
                        series2.LabelPlacement == LabelPlacement.Outside
                            ? Resource.Color.textview_black_normal
                            : Resource.Color.textview_lightblue)));
            series2.FontSize = 11;
            series2.Items.Add(new BarItem((double) data.EggClassA, -1));
            plotModel.Series.Add(series2);

            // Despite its name this is the value axis, placed at the bottom, so the bars run
            // horizontally; its range is fixed to Chart1Min..Chart1Max, and panning and zooming
            // are off so the row chart cannot be dragged out of that range.
            var yAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                Minimum = (double) data.Chart1Min,
                Maximum = (double) data.Chart1Max,
                FontSize = 8,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                MajorGridlineColor = ColorToOxyColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color020))),
                MajorGridlineStyle = LineStyle.Dot,
                MinorGridlineStyle = LineStyle.None,
                TicklineColor = ColorToOxyColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color020))),
            };
            // The bar series are drawn against this category axis on the left; it is hidden
            // because its single category has no label, and the legend names the two bars instead.
            var xAxis = new CategoryAxis
            {
                Position = AxisPosition.Left,
                FontSize = 8,
                IsAxisVisible = false,
                IsPanEnabled = false,
                IsZoomEnabled = false
            };
            // The value axis is added before the category axis; both are added explicitly so
            // OxyPlot does not fall back to default axes for the model.
            plotModel.Axes.Add(yAxis);
            plotModel.Axes.Add(xAxis);

            return plotModel;
        }

        /// <summary>
        /// Chart 2 sets the laying rate aim (black) against the actual rate (orange) with the same
        /// layout as chart 1, but labels show two decimals and the axis range comes from Chart2Min
        /// and Chart2Max.
        /// </summary>
        public static PlotModel GetChart2Model(this HousesPortraitDataLayerCommercial data, Context context)
        {
            var plotModel = new PlotModel
            {
                LegendPlacement = LegendPlacement.Outside,
                LegendPosition = LegendPosition.BottomCenter,
                LegendOrientation = LegendOrientation.Horizontal,
                LegendItemOrder = LegendItemOrder.Reverse,
                LegendBorderThickness = 1,
                LegendFontSize = 10,
                LegendMargin = 0,
                LegendPadding = 0,
                IsLegendVisible = true,
                TextColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal))),
                PlotAreaBorderThickness = new OxyThickness(0),
                PlotAreaBorderColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color003)))
            };

            var series1 = new BarSeries
            {
                BarWidth = 0.3f,
                FillColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_black))),
                StrokeColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_black))),
                IsStacked = false,
                Title = Core.Resources.HousesStrings.Houses_Aim
            };
            // Placement is judged against Chart2Max, the same maximum the axis below uses, so
            // labels switch sides at half of that axis maximum.
            series1.LabelPlacement = GetLabelPlacement(data.LayingRateAim, data.Chart2Max);
            series1.LabelFormatString = "{0:0.00}";
            series1.LabelMargin = 10;
            series1.TextColor =
                ColorToOxyColor(
                    new Android.Graphics.Color(
                        ContextCompat.GetColor(context,
                            series1.LabelPlacement == LabelPlacement.Outside
                                ? Resource.Color.textview_black_normal
                                : Resource.Color.textview_lightblue)));
            series1.FontSize = 11;
            series1.Items.Add(new BarItem((double) data.LayingRateAim, -1));
            plotModel.Series.Add(series1);

            var series2 = new BarSeries
            {
                BarWidth = 0.3f,
                FillColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_orange))),
                StrokeColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_orange))),
                IsStacked = false,
                Title = Core.Resources.HousesStrings.Houses_Actual
            };
            // Both series in a chart are measured against the same max but decided separately, so
            // the aim and actual labels can land on different sides of their bars.
            series2.LabelPlacement = GetLabelPlacement(data.LayingRateActual, data.Chart2Max);
            series2.LabelFormatString = "{0:0.00}";
            series2.LabelMargin = 10;
            series2.TextColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context,
                        series2.LabelPlacement == LabelPlacement.Outside
                            ? Resource.Color.textview_black_normal
                            : Resource.Color.textview_lightblue)));
            series2.FontSize = 11;
            series2.Items.Add(new BarItem((double)data.LayingRateActual, -1));
            plotModel.Series.Add(series2);

            var yAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                Minimum = (double)data.Chart2Min,
                Maximum = (double)data.Chart2Max,
                FontSize = 8,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                MajorGridlineColor = ColorToOxyColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color020))),
                MajorGridlineStyle = LineStyle.Dot,
                MinorGridlineStyle = LineStyle.None,
                TicklineColor = ColorToOxyColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color020))),
            };
            var xAxis = new CategoryAxis
            {
                Position = AxisPosition.Left,
                FontSize = 8,
                IsAxisVisible = false,
                IsPanEnabled = false,
                IsZoomEnabled = false
            };
            plotModel.Axes.Add(yAxis);
            plotModel.Axes.Add(xAxis);

            return plotModel;
        }

        /// <summary>
        /// Chart 3 groups two measures, each with an aim bar and an actual bar: every series holds
        /// one item per category, and the item order must match the label order on the category
        /// axis.
        /// </summary>
        public static PlotModel GetChart3Model(this HousesPortraitDataLayerCommercial data, Context context)
        {
            var plotModel = new PlotModel
            {
                LegendPlacement = LegendPlacement.Outside,
                LegendPosition = LegendPosition.BottomCenter,
                LegendOrientation = LegendOrientation.Horizontal,
                LegendItemOrder = LegendItemOrder.Reverse,
                LegendBorderThickness = 1,
                LegendFontSize = 10,
                LegendMargin = 0,
                LegendPadding = 0,
                IsLegendVisible = true,
                TextColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.textview_black_normal))),
                PlotAreaBorderThickness = new OxyThickness(0),
                PlotAreaBorderColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color003)))
            };

            var series1 = new BarSeries
            {
                BarWidth = 0.3f,
                FillColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_black))),
                StrokeColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_black))),
                IsStacked = false,
                Title = Core.Resources.HousesStrings.Houses_Aim
            };
            // Placement is fixed to outside here, so the conditional color below always resolves
            // to the normal black text.
            series1.LabelPlacement = LabelPlacement.Outside;
            series1.LabelFormatString = "{0:0.00}";
            series1.LabelMargin = 10;
            series1.TextColor =
                ColorToOxyColor(
                    new Android.Graphics.Color(
                        ContextCompat.GetColor(context,
                            series1.LabelPlacement == LabelPlacement.Outside
                                ? Resource.Color.textview_black_normal
                                : Resource.Color.textview_lightblue)));
            series1.FontSize = 11;
            // Item 0 falls in the category of the first axis label and item 1 in the second;
            // series2 below must add its values in the same order for the pairs to line up.
            series1.Items.Add(new BarItem((double)data.EggProductionHenAliveAim, -1));
            series1.Items.Add(new BarItem((double) data.EggProductionHenHouseAim, -1));
            plotModel.Series.Add(series1);

            var series2 = new BarSeries
            {
                BarWidth = 0.3f,
                FillColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_orange))),
                StrokeColor =
                    ColorToOxyColor(
                        new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.graph_line_orange))),
                IsStacked = false,
                Title = Core.Resources.HousesStrings.Houses_Actual
            };
            series2.LabelPlacement = LabelPlacement.Outside;
            series2.LabelFormatString = "{0:0.00}";
            series2.LabelMargin = 10;
            series2.TextColor = ColorToOxyColor(
                    new Android.Graphics.Color(ContextCompat.GetColor(context,
                        series2.LabelPlacement == LabelPlacement.Outside
                            ? Resource.Color.textview_black_normal
                            : Resource.Color.textview_lightblue)));
            series2.FontSize = 11;
            series2.Items.Add(new BarItem((double) data.EggProductionHenAlive, -1));
            series2.Items.Add(new BarItem((double) data.EggProductionHenHouse, -1));
            plotModel.Series.Add(series2);

            var yAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                Minimum = (double)data.Chart3Min,
                Maximum = (double)data.Chart3Max,
                FontSize = 8,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                MajorGridlineColor = ColorToOxyColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color020))),
                MajorGridlineStyle = LineStyle.Dot,
                MinorGridlineStyle = LineStyle.None,
                TicklineColor = ColorToOxyColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.color020))),
            };
            // Unlike charts 1 and 2, this category axis stays visible, so its two labels name the
            // bar groups.
            var xAxis = new CategoryAxis
            {
                Position = AxisPosition.Left,
                FontSize = 8,
                IsPanEnabled = false,
                IsZoomEnabled = false
            };
            xAxis.Labels.Add(Core.Resources.HousesStrings.Houses_EPHA);
            xAxis.Labels.Add(Core.Resources.HousesStrings.Houses_EPHH);

            plotModel.Axes.Add(yAxis);
            plotModel.Axes.Add(xAxis);
            return plotModel;
        }

        /// <summary>
        /// Returns Inside only when the value is strictly greater than half of max, otherwise
        /// Outside. With max 10, value 6 gives Inside and value 5 gives Outside, since 5 is not
        /// greater than 5. The comparison is done on the decimals, before any conversion to double.
        /// </summary>
        private static LabelPlacement GetLabelPlacement(decimal value, decimal max)
        {
            return value > max / 2 ? LabelPlacement.Inside : LabelPlacement.Outside;
        }

        /// <summary>
        /// Rebuilds the color from its red, green and blue channels only; the alpha channel of the
        /// Android color is dropped, so every result is fully opaque. The Android.Graphics.Color
        /// passed in is built from the packed int that ContextCompat.GetColor returns for a
        /// resource.
        /// </summary>
        public static OxyColor ColorToOxyColor(Android.Graphics.Color value)
        {
            return OxyColor.FromRgb(value.R, value.G, value.B);
        }
    }
}
