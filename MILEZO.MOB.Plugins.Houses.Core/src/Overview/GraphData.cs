/*
 * Plain chart descriptions: GraphData gives a title and, per axis, a title, key, precision, range
 * and unit, plus a list of GraphSeries. Each series has a title, a BarType and a list of
 * IGraphSeriesData items. GraphSeriesData fills only Value, while GraphSeriesPoint fills only X
 * and Y, so one series list can carry single values or x/y points.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview
{
    public class GraphData
    {
        public string Title { get; set; }

        public string XAxisTitle { get; set; }
        public string XAxisKey { get; set; }
        public int XAxisPrecision { get; set; }
        public double XAxisMaximum { get; set; }
        public double XAxisMinimum { get; set; }
        public string XAxisUnit { get; set; }

        public string YAxisTitle { get; set; }
        public string YAxisKey { get; set; }
        public int YAxisPrecision { get; set; }
        public double YAxisMaximum { get; set; }
        public double YAxisMinimum { get; set; }
        public string YAxisUnit { get; set; }

        /// <summary>
        /// Starts as an empty list, so series can be added without a null check; GraphSeries.Data
        /// has no such default and holds whatever its constructor was given.
        /// </summary>
        public List<GraphSeries> Series { get; set; } = new List<GraphSeries>();
    }

    public class GraphSeries
    {
        public string Title { get; set; }
        public BarType Type { get; set; }
        public List<IGraphSeriesData> Data { get; set; }

        public GraphSeries(string title, List<IGraphSeriesData> data, BarType type = BarType.None)
        {
            Title = title;
            Data = data;
            Type = type;
        }
    }

    public class GraphSeriesData : IGraphSeriesData
    {
        public double Value { get; set; }
        public double X { get; set; }
        public double Y { get; set; }

        /// <summary>
        /// X and Y keep their default of 0.
        /// </summary>
        public GraphSeriesData(double value)
        {
            Value = value;
        }
    }

    public class GraphSeriesPoint : IGraphSeriesData
    {
        public double Value { get; set; }
        public double X { get; set; }
        public double Y { get; set; }

        /// <summary>
        /// Value keeps its default of 0.
        /// </summary>
        public GraphSeriesPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
