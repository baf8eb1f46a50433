/*
 * V2 feed response that adds SourceType and Comment to IFeedConsumptionResponseDto, which comes
 * through the Production.FeedConsumption import.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.FeedConsumption;


namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.FeedConsumption
{
    public interface ITurkeyFeedConsumptionResponseDto : IFeedConsumptionResponseDto
    {
        SourceType SourceType { get; set; }

        string Comment { get; set; }
    }
}
