/*
 * Describes one line on the chart: its title, line kind, OxyPlot LineStyle, stroke thickness,
 * precision and points.
 */
using OxyPlot;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public class GraphSeries
    {
        #region Constructors

        /// <summary>
        /// SeriesData starts empty. GetGraphData still skips a series whose data has been set to
        /// null.
        /// </summary>
        public GraphSeries()
        {
            SeriesData = new List<IGraphSeriesData>();
        }

        #endregion

        #region Public Properties

        public string Title { get; set; }

        public GraphData.LineType LineType { get; set; }

        public LineStyle LineStyle { get; set; }

        public double StrokeThickness { get; set; }

        public int Precision { get; set; }

        public List<IGraphSeriesData> SeriesData { get; set; }

        public bool DrawBrokenLine { get; set; }

        #endregion
    }
}
