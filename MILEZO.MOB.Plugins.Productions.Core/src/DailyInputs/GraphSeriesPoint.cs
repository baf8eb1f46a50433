/*
 * A plain chart point that implements IGraphSeriesData with X and Y coordinates.
 */
namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public class GraphSeriesPoint : IGraphSeriesData
    {
        #region Constructors

        /// <summary>
        /// Leaves X and Y at 0 until they are set.
        /// </summary>
        public GraphSeriesPoint()
        {

        }

        public GraphSeriesPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        #endregion

        #region Public Properties

        public double X { get; set; }

        public double Y { get; set; }

        #endregion
    }
}
