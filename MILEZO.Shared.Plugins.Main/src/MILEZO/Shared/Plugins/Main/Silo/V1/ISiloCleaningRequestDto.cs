/*
 * Request contract for recording a silo cleaning; every member is nullable, including Dosage and
 * ActivityTick, so a caller may send a partial record.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloCleaningRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? SiloId { get; set; }

        Guid? CleaningSubstanceId { get; set; }

        string Description { get; set; }

        decimal? Dosage { get; set; }

        string Method { get; set; }

        Guid? ServiceProviderId { get; set; }

        string ServiceNo { get; set; }

        long? ActivityTick { get; set; }
    }
}
