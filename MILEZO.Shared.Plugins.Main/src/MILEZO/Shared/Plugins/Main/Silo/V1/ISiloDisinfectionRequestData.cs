/*
 * V1 request contract for a silo disinfection, shaped like the cleaning request but without
 * service provider or service number; every member is nullable.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloDisinfectionRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? SiloId { get; set; }

        Guid? CleaningSubstanceId { get; set; }

        string Description { get; set; }

        decimal? Dosage { get; set; }

        string Method { get; set; }

        long? ActivityTick { get; set; }
    }
}
