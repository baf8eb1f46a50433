using OxyPlot.Axes;

namespace OxyPlot.MOB.Axes
{
    /// <summary>
    /// A linear axis carrying the number of decimals that the chart tracker shows for its values.
    /// </summary>
    public class PrecisionLinearAxis : LinearAxis
    {
        /// <summary>
        /// Number of decimals shown, for example 2 shows 3.14159 as 3.14.
        /// </summary>
        public int Precision { get; set; }
    }
}
