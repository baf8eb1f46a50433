using OxyPlot.Axes;
using OxyPlot.Series;

namespace OxyPlot
{
    /// <summary>
    /// A line series carrying what the chart tracker needs: the number of decimals it shows for
    /// the series, and whether the series shows a tracker at all.
    /// </summary>
    public class HorizontalLineSeries : LineSeries
    {
        public int Precision { get; set; }

        public bool HideTracker { get; set; }

        /// <summary>
        /// The X axis the series is drawn on, once the plot is updated.
        /// </summary>
        public Axis XAxis2
        {
            get { return this.XAxis; }
        }
    }
}
