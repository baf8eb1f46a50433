/*
 * Request contract for silo maintenance with a description, service provider and service number;
 * every member is nullable.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Silo.V1
{
    public interface ISiloMaintenanceRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? SiloId { get; set; }
        string Description { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long? ActivityTick { get; set; }
    }
}
