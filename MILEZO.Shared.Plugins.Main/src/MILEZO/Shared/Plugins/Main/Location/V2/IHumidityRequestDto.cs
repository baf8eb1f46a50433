/*
 * Humidity request identical in members and types to the one in the V1 namespace; every field may
 * be null.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface IHumidityRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        decimal? Humidity { get; set; }
        long? ActivityTick { get; set; }
    }
}
