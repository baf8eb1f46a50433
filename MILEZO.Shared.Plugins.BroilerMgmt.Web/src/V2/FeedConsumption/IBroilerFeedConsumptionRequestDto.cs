/*
 * Extends the shared feed consumption request with a free-text Comment.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.FeedConsumption
{
    public interface IBroilerFeedConsumptionRequestDto : IFeedConsumptionRequestDto
    {
        String Comment { get; set; }
    }
}
