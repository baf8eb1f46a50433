/*
 * V1 request field for per-animal feed consumption, which is nullable because its metadata is
 * optional.
 */
using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.FeedConsumption
{
    public interface IDuckFeedConsumptionRequestDto
    {
        Decimal? FeedConsumptionPerAnimal { get; set; }
    }
}
