/*
 * Extends the shared feed consumption response with a SourceType and the Comment sent on the
 * request.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.FeedConsumption;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.FeedConsumption
{
    public interface IBroilerFeedConsumptionResponseDto : IFeedConsumptionResponseDto
    {
        SourceType SourceType { get; set; }

        String Comment { get; set; }
    }
}
