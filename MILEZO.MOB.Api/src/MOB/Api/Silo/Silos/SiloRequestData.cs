/*
 * Request body for a silo. Id is a non-nullable Guid, so an unset Id goes out as Guid.Empty.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;
using System;

namespace MILEZO.MOB.Api.Silo.Silos
{
    public class SiloRequestData : BaseSyncRequestData, ISiloRequestData
    {

        public Guid Id { get; set; }
        public Guid? FarmId { get; set; }
        public string Name { get; set; }
        public Guid? ComponentId { get; set; }
        public decimal? Capacity { get; set; }
        public decimal? WarningAmount { get; set; }
        public int? Priority { get; set; }
    }
}
