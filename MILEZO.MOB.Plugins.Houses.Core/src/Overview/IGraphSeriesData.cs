/*
 * A graph data point exposing a value and X and Y coordinates.
 */
namespace MILEZO.MOB.Plugins.Houses.Core.Overview
{
    public interface IGraphSeriesData
    {
        double Value { get; }

        double X { get; }

        double Y { get; }
    }
}
