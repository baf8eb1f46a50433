/*
 * Request contract for a litter quality entry with one amount; every member is nullable, so none
 * is contractually required.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.MaintainLitterQuality
{
    public interface IMaintainLitterQualityRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        decimal? Amount { get; set; }

        long? ActivityTick { get; set; }
    }
}
