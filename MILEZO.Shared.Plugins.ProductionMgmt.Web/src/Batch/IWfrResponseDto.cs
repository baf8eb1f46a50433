/*
 * Declares one per-day entry of Wfr, feed, water and alive-animal figures, all nullable decimals
 * keyed by a day offset.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IWfrResponseDto
    {
        int DayOffset { get; set; }
        decimal? Wfr { get; set; }
        decimal? FeedPerAnimal { get; set; }
        decimal? WaterPerAnimal { get; set; }
        decimal? AnimalAlive { get; set; }
    }
}
