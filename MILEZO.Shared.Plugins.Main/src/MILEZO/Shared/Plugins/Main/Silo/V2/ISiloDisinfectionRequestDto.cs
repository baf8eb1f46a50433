/*
 * V2 request contract for a silo disinfection; compared with V1 it names the substance
 * DisinfectantId and adds service provider and service number, all nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Silo.V2
{
    public interface ISiloDisinfectionRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? SiloId { get; set; }

        Guid? DisinfectantId { get; set; }

        string Description { get; set; }

        decimal? Dosage { get; set; }

        string Method { get; set; }

        Guid? ServiceProviderId { get; set; }

        string ServiceNo { get; set; }

        long? ActivityTick { get; set; }
    }
}
