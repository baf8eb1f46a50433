/*
 * One day of a batch comparison. All three measures are nullable, so a day can lack any of them.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Batch
{
    public interface ILayerBatchDayCompareResponseDto
    {
        int DayFromMoveIn { get; set; }
        decimal? Pef { get; set; }
        decimal? Fcr { get; set; }
        int? BirdAlive { get; set; }
    }
}
