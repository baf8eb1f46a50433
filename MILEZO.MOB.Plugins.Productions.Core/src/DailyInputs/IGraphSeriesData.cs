/*
 * Defines an x/y graph point and tells plain records apart from aggregated ones.
 */
namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    public interface IGraphSeriesData
    {
        double X { get; set; }
        double Y { get; set; }
    }


    public enum RecordType
    {
        Record,
        AggregatedRecord
    }
}
