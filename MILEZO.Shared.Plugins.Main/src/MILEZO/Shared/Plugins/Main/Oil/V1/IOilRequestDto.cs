/*
 * Oil master data request with a farm, a name and a description, any of which may be null.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Oil.V1
{
    public interface IOilRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
    }
}
