/*
 * Response shape for a silo-to-location link, keyed by a string Id and adding FarmId and a
 * deletion flag.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.SiloLocation.V1
{
    public interface ISiloLocationResponseData : IBaseResponseData
    {
        string Id { get; set; }
        Guid SiloId { get; set; }
        Guid LocationId { get; set; }
        Guid FarmId { get; set; } 
        bool IsDeleted { get; set; }
    }
}
