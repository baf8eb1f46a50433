/*
 * Adds Comment to the IFeedConsumptionRequestDto imported from Production.FeedConsumption. The V1
 * interface with the same name is not in scope here.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.FeedConsumption
{
    public interface ITurkeyFeedConsumptionRequestDto : IFeedConsumptionRequestDto
    {
        string Comment { get; set; }
    }
}
