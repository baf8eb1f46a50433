/*
 * Draws a tracker overlay on top of a plot. Assigning TrackerHitResult invalidates the view.
 * OnDraw then paints a vertical red line through the plot area at the hit X, a red dot at the hit
 * point, and a white box holding the series title and the X and Y values. The hit position and
 * PlotArea are treated as density-independent units. Render context calls are given the display
 * density, while raw canvas calls take pixels, so those coordinates are multiplied by the density
 * first.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.MOB.Axes;
using OxyPlot.Xamarin.Android;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs
{
    public class PlotTracker : View
    {
        private TrackerHitResult mTrackerHitResult;
        private DisplayMetrics mDisplayMetrics;

        /// <summary>
        /// Setting this, including setting it to null, triggers a redraw; null makes OnDraw draw
        /// nothing.
        /// </summary>
        public TrackerHitResult TrackerHitResult
        {
            get => mTrackerHitResult;
            set
            {
                mTrackerHitResult = value;
                Invalidate();
            }
        }

        public OxyRect PlotArea { get; set; }

        public PlotTracker(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public PlotTracker(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Called from both constructors; caches the display metrics used by every unit conversion
        /// in OnDraw.
        /// </summary>
        private void Initialize()
        {
            PlotArea = new OxyRect(Left, Top, Width, Height);
            mDisplayMetrics = Context.Resources.DisplayMetrics;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // The overlay is drawn only for a HorizontalLineSeries whose HideTracker is off; see
            // IsHideTracker.
            if (TrackerHitResult == null || IsHideTracker())
                return;

            var rc = new CanvasRenderContext(mDisplayMetrics.Density, mDisplayMetrics.ScaledDensity);
            rc.SetTarget(canvas);

            var color = OxyColors.Red;
            float rectPaddingY = 5;
            float rectPaddingX = 10;
            float pointRadius = 7;

            var paint = new Paint
            {
                AntiAlias = true,
                StrokeWidth = 1,
                Color = color.ToColor(),
            };

            paint.SetStyle(Paint.Style.FillAndStroke);

            var points = new List<ScreenPoint>
            {
                new ScreenPoint(TrackerHitResult.Position.X, PlotArea.Top),
                new ScreenPoint(TrackerHitResult.Position.X, PlotArea.Bottom)
            };

            // Vertical crosshair spanning the full plot height at the hit X, drawn through rc,
            // which applies the density itself.
            rc.DrawLine(points, color, 1, LineStyleHelper.GetDashArray(LineStyle.Solid), LineJoin.Miter, false);
            canvas.DrawCircle((float)ConvertToScreenPoint(TrackerHitResult.Position.X), (float)ConvertToScreenPoint(TrackerHitResult.Position.Y), pointRadius, paint);

            paint.Color = Android.Graphics.Color.Black;
            // The font size matches the model's legend, scaled to pixels.
            paint.TextSize = (float)ConvertToScreenPoint(TrackerHitResult.PlotModel.LegendFontSize);

            var xText = GetXAxisText();
            Rect xBounds = new Rect();
            paint.GetTextBounds(xText, 0, xText.Length, xBounds);
            var yText = GetYAxisText();
            Rect yBounds = new Rect();
            paint.GetTextBounds(yText, 0, yText.Length, yBounds);
            var seriesText = GetSeriesTitle();
            Rect seriesBounds = new Rect();
            paint.GetTextBounds(seriesText, 0, seriesText.Length, seriesBounds);
            // Text bounds are in pixels, so they are divided by the density to size the box in the
            // same units as PlotArea. textWidth ends up as the widest of the three lines.
            double textWidth = ConvertToAbsolutePoint(xBounds.Width()) > ConvertToAbsolutePoint(yBounds.Width()) ? ConvertToAbsolutePoint(xBounds.Width()) : ConvertToAbsolutePoint(yBounds.Width());
            textWidth = textWidth > ConvertToAbsolutePoint(seriesBounds.Width()) ? textWidth : ConvertToAbsolutePoint(seriesBounds.Width());
            var diffx = -textWidth / 2;
            var textHeight = ConvertToAbsolutePoint(xBounds.Height()) + rectPaddingY + ConvertToAbsolutePoint(yBounds.Height()) + rectPaddingY + ConvertToAbsolutePoint(seriesBounds.Height());
            var diffy = textHeight / 2;
            var newLeft = TrackerHitResult.Position.X + diffx;
            // The box is centred on the hit X, then pulled left if its right edge, text width plus
            // padding on both sides, would pass PlotArea.Right. For example, with X at 300,
            // textWidth 80 and PlotArea.Right 350, newLeft starts at 260. Then 260 + 80 + 20 = 360
            // exceeds 350, so newLeft becomes 350 - 20 - 80 = 250 and the box ends at 340.
            if (newLeft + textWidth + rectPaddingX + rectPaddingX > PlotArea.Right)
            {
                //Then the text has gone outside the area to the right
                newLeft = PlotArea.Right - rectPaddingX - rectPaddingX - textWidth;
            }
            // Corners, not a size: the box spans from newLeft - 10 to newLeft + textWidth + 10
            // horizontally. Vertically it runs from PlotArea.Top + diffy - 10 down by textHeight
            // plus 20, so it starts half the text height below the plot top.
            var rect = OxyRect.Create(
                newLeft - rectPaddingX,
                PlotArea.Top + diffy - rectPaddingX,
                newLeft - rectPaddingX + textWidth + rectPaddingX + rectPaddingX,
                PlotArea.Top + diffy - rectPaddingX + textHeight + rectPaddingX + rectPaddingX
            );
            
            rc.DrawRectangleAsPolygon(rect, OxyColors.White, OxyColors.Black, 1);
            //OxyColor from oxyplot = not compatible with the DrawText function.
            canvas.DrawText(seriesText, (float)ConvertToScreenPoint(newLeft), (float)(ConvertToScreenPoint(PlotArea.Top + diffy) + seriesBounds.Height()), paint);
            canvas.DrawText(xText, (float)newLeft * mDisplayMetrics.Density, (float)(ConvertToScreenPoint(PlotArea.Top + diffy + rectPaddingY) + seriesBounds.Height() + xBounds.Height()), paint);
            canvas.DrawText(yText, (float)newLeft * mDisplayMetrics.Density, (float)(ConvertToScreenPoint(PlotArea.Top + diffy + rectPaddingY + rectPaddingY) + seriesBounds.Height() + xBounds.Height() + yBounds.Height()), paint);
        }

        /// <summary>
        /// Converts pixels to density-independent units; ConvertToScreenPoint is the inverse.
        /// </summary>
        private double ConvertToAbsolutePoint(double value)
        {
            return value / mDisplayMetrics.Density;
        }

        private double ConvertToScreenPoint(double value)
        {
            return value * mDisplayMetrics.Density;
        }

        private string GetXAxisText()
        {
            // Falls back to the series title when there is no X axis or the axis has no title.
            var xAxisTitle = (TrackerHitResult.XAxis != null ? TrackerHitResult.XAxis.Title : null) ?? TrackerHitResult.Series.Title;
            var xAxisUnit = (TrackerHitResult.XAxis != null ? TrackerHitResult.XAxis.Unit : null) ?? string.Empty;
            var y = TrackerHitResult.XAxis != null ? TrackerHitResult.XAxis.GetValue(TrackerHitResult.DataPoint.X) : TrackerHitResult.DataPoint.X;
            int precision = 0;
            // For the two horizontal series types, the decimal count comes from XAxis2 when it is
            // a PrecisionLinearAxis, and otherwise from the series' own Precision; any other
            // series gets 0.
            if (TrackerHitResult.Series is HorizontalAreaSeries)
            {
                HorizontalAreaSeries hSeries = (TrackerHitResult.Series as HorizontalAreaSeries);
                if (hSeries.XAxis2 != null && hSeries.XAxis2 is PrecisionLinearAxis)
                {
                    PrecisionLinearAxis ax = (hSeries.XAxis2 as PrecisionLinearAxis);
                    precision = ax.Precision;
                }
                else
                {
                    precision = hSeries.Precision;
                }
            }
            else if (TrackerHitResult.Series is HorizontalLineSeries)
            {
                HorizontalLineSeries hSeries = (TrackerHitResult.Series as HorizontalLineSeries);
                if (hSeries.XAxis2 != null && hSeries.XAxis2 is PrecisionLinearAxis)
                {
                    PrecisionLinearAxis ax = (hSeries.XAxis2 as PrecisionLinearAxis);
                    precision = ax.Precision;
                }
                else
                {
                    precision = hSeries.Precision;
                }
            }
            var zeros = new string('0', precision);
            // Builds a custom number format with one zero per decimal. For example, with precision
            // 2, title Age, unit days and value 3.14159, the text is "Age: 3.14 days".
            return string.Format("{0}: {1:0." + zeros + "} {2}", xAxisTitle, y, xAxisUnit);
        }

        private string GetYAxisText()
        {
            var yAxisTitle = (TrackerHitResult.YAxis != null ? TrackerHitResult.YAxis.Title : null) ?? TrackerHitResult.Series.Title;
            var yAxisUnit = (TrackerHitResult.YAxis != null ? TrackerHitResult.YAxis.Unit : null) ?? string.Empty;
            var y = TrackerHitResult.YAxis != null ? TrackerHitResult.YAxis.GetValue(TrackerHitResult.DataPoint.Y) : TrackerHitResult.DataPoint.Y;
            int precision = 0;
            // Unlike the X text, the Y precision always comes from the series, never from an axis.
            if (TrackerHitResult.Series is HorizontalAreaSeries)
            {
                HorizontalAreaSeries hSeries = (TrackerHitResult.Series as HorizontalAreaSeries);
                precision = hSeries.Precision;
            }
            else if (TrackerHitResult.Series is HorizontalLineSeries)
            {
                HorizontalLineSeries hSeries = (TrackerHitResult.Series as HorizontalLineSeries);
                precision = hSeries.Precision;
            }
            var zeros = new string('0', precision);
            return string.Format("{0}: {1:0." + zeros + "} {2}", yAxisTitle, y, yAxisUnit);
        }

        private string GetSeriesTitle()
        {
            if (TrackerHitResult.Series == null)
                return string.Empty;

            return TrackerHitResult.Series.Title;
        }

        private bool IsHideTracker()
        {
            if (TrackerHitResult.Series == null)
                return true;

            if (TrackerHitResult.Series is HorizontalLineSeries)
            {
                var series = (HorizontalLineSeries)TrackerHitResult.Series;
                return series.HideTracker;
            }

            // Any series other than HorizontalLineSeries hides the tracker.
            return true;
        }
    }
}
