/*
 * Request body for creating or replacing a maintenance record: silo, service provider, service
 * number, description and activity tick, all optional, plus the inherited nullable times.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;
using System;

namespace MILEZO.MOB.Api.Silo.Activities.Maintenances
{
    public class SiloMaintenanceRequestData : BaseSyncRequestData, ISiloMaintenanceRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? SiloId { get; set; }
        public string Description { get; set; }
        public Guid? ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
