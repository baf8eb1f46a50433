using OxyPlot.Axes;
using OxyPlot.Series;

namespace OxyPlot
{
    /// <summary>
    /// An area series carrying the number of decimals the chart tracker shows for it.
    /// </summary>
    public class HorizontalAreaSeries : AreaSeries
    {
        public int Precision { get; set; }

        /// <summary>
        /// The X axis the series is drawn on, once the plot is updated.
        /// </summary>
        public Axis XAxis2
        {
            get { return this.XAxis; }
        }
    }
}
