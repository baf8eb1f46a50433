/*
 * Describes one chart: axis titles, keys, units, precisions and bounds, plus the series to draw.
 */
using OxyPlot;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public class GraphData
    {
        #region Enum

        /// <summary>
        /// The aim and actual values name the plotted lines. TodayLine marks the vertical batch-day
        /// line that BaseDailyInputLandscapeController appends.
        /// </summary>
        public enum LineType
        {
            AimLine1,
            AimLine2,
            AimLine3,
            ActualLine1,
            ActualLine2,
            ActualLine3,

            TodayLine
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Series starts as an empty list so callers can add to it straight away, as GetGraphData
        /// does.
        /// </summary>
        public GraphData()
        {
            Series = new List<GraphSeries>();
        }

        #endregion

        #region Properties

        public double FontSize { get; set; }

        public string XAxisTitle { get; set; }

        public string XAxisKey { get; set; }

        public int XAxisPrecision { get; set; }

        /// <summary>
        /// The axis bounds are not computed here. GetGraphData sets them from the series points.
        /// </summary>
        public double XAxisMaximum { get; set; }

        public double XAxisMinimum { get; set; }

        public string XAxisUnit { get; set; }

        public string YAxisTitle { get; set; }
        
        public string YAxisKey { get; set; }

        public int YAxisPrecision { get; set; }

        public double YAxisMaximum { get; set; }
        
        public double YAxisMinimum { get; set; }

        public string YAxisUnit { get; set; }

        public List<GraphSeries> Series { get; set; }

        #endregion
    }
}
