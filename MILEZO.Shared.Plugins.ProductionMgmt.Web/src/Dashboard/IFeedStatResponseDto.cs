/*
 * Declares one feed amount at a tick, as used by both series of IFeedDeliveredConsumedResponseDto.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IFeedStatResponseDto
    {
        long ActivityTick { get; set; }
        decimal Amount { get; set; }
    }
}
