/*
 * Request contract for a Campylobacter record; every value-typed member is nullable, so the
 * contract itself makes none mandatory.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Campylobacter
{
    public interface  ICampylobacterRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? VeterinarianId { get; set; }

        long? ActivityTick { get; set; }

        string Description { get; set; }
    }
}
