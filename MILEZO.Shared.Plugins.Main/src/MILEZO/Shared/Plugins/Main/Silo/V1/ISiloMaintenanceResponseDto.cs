/*
 * Response shape for a silo maintenance record: identifiers and ActivityTick are non-nullable,
 * ServiceProviderId stays optional, and IsObsolete and IsDeleted flag the record's state.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloMaintenanceResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid SiloId { get; set; }
        Guid FarmId { get; set; }
        string Description { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
