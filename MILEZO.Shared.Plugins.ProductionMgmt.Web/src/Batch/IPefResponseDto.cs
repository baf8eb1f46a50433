/*
 * Declares the figures behind a production efficiency factor over a span of days.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IPefResponseDto
    {
        /// <summary>
        /// The two day offsets are the only members that always hold a value. The rest are
        /// nullable.
        /// </summary>
        int StartDayOffset { get; set; }
        int EndDayOffset { get; set; }
        decimal? ProductionEfficiencyFactor { get; set; }
        decimal? LiveWeight { get; set; }
        int? BirdAlive { get; set; }
        decimal? Liveability { get; set; }
        int? BirdAge { get; set; }
        decimal? FeedConRatio { get; set; }
        decimal? FeedConsumed { get; set; }
        decimal? WeightGained { get; set; }
    }
}
