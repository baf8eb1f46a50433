/*
 * Links a silo to a location; Id here is a string, not a Guid.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.SiloLocation.V1
{
    public interface ISiloLocationRequestData : IBaseSyncRequestData
    {
        string Id { get; set; }
        Guid SiloId { get; set; }
        Guid LocationId { get; set; }
    }
}
