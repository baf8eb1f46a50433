/*
 * Response shape for a silo cleaning record; CleaningSubstanceId and ActivityTick become
 * non-nullable here, while Dosage and ServiceProviderId stay nullable. FarmId and the obsolete and
 * deleted flags appear only in the response.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloCleaningResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid SiloId { get; set; }
        Guid FarmId { get; set; }
        Guid CleaningSubstanceId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
