/*
 * Request contract for a pesticide record; every member may be left null by the caller.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Pesticide.V1
{
    public interface IPesticideRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
    }
}
