/*
 * Request body linking a silo to a location; its Id is a string, not a Guid.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.SiloLocation.V1;
using System;

namespace MILEZO.MOB.Api.Silo.SiloLocations
{
    public class SiloLocationRequestData : BaseSyncRequestData, ISiloLocationRequestData
    {
        public string Id { get; set; }
        public Guid SiloId { get; set; }
        public Guid LocationId { get; set; }
    }
}
