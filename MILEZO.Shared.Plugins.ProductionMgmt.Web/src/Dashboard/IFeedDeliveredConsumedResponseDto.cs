/*
 * Groups two tick-keyed feed series, one for delivered and one for consumed, both using
 * IFeedStatResponseDto.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IFeedDeliveredConsumedResponseDto
    {
        IEnumerable<IFeedStatResponseDto> FeedDelivered { get; set; }

        IEnumerable<IFeedStatResponseDto> FeedConsumed { get; set; }
    }
}
