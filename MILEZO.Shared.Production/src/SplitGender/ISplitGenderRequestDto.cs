/*
 * Request contract for splitting a location's animals by gender via a female count; every member
 * is nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.SplitGender
{
    public interface ISplitGenderRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        long? ActivityTick { get; set; }

        int? NumberOfFemale { get; set; }
    }
}
