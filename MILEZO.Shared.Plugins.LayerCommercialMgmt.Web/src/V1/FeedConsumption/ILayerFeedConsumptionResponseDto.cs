/*
 * Layer feed response that adds SourceType and a free-text Comment to the shared feed-consumption
 * response and response base.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.FeedConsumption
{
    public interface ILayerFeedConsumptionResponseDto : IFeedConsumptionResponseDto, IBaseResponseData
    {
        SourceType SourceType { get; set; }
        string Comment { get; set; }
    }
}
