/*
 * Daily feed-consumption input per silo with a source type and comment. A nested Properties
 * namespace holds a static class with the metadata id string for the feed-consumption total.
 */
namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions
{
    public interface IFeedConsumption : IProductionDailyInputModel
    {
        string SiloId { get; set; }
        decimal? TotalFeedConsumption { get; set; }
        int? SourceType { get; set; }
        string Comment { get; set; }
    }
}

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties
{
    public static class FeedConsumptionTotalProperty
    {
        public const string METADATA_ID = "FeedConsumptionTotal";
    }
}
