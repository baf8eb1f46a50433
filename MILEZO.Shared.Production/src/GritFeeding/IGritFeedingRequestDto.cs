/*
 * Request contract for a grit feeding entry holding amount and granularity; every member is
 * nullable, so none is contractually required.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.GritFeeding
{
    public interface IGritFeedingRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        decimal? Amount { get; set; }

        decimal? Granularity { get; set; }

        long? ActivityTick { get; set; }
    }
}
