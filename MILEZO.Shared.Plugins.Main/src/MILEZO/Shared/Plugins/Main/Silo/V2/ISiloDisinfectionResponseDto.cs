/*
 * V2 response shape for a disinfection record, adding ServiceProviderId and ServiceNo over V1 and
 * naming the substance DisinfectantId; Id, SiloId, FarmId, DisinfectantId and ActivityTick are
 * non-nullable.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V2
{
    public interface ISiloDisinfectionResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid SiloId { get; set; }

        Guid FarmId { get; set; }

        Guid DisinfectantId { get; set; }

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
