/*
 * Response shape for a V1 silo disinfection; the substance is still named CleaningSubstanceId, and
 * Id, SiloId, FarmId and ActivityTick are non-nullable while Dosage is optional.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloDisinfectionResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid SiloId { get; set; }
        Guid FarmId { get; set; }
        Guid CleaningSubstanceId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
