/*
 * Layer feed request that combines the shared feed-consumption request and sync base and adds a
 * free-text Comment.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.FeedConsumption
{
    public interface ILayerFeedConsumptionRequestDto : IFeedConsumptionRequestDto, IBaseSyncRequestData
    {
        string Comment { get; set; }
    }
}
