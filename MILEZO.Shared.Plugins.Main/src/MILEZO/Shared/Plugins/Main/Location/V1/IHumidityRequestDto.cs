/*
 * Humidity reading request holding a location, a decimal Humidity and an ActivityTick, each of
 * which may be null.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IHumidityRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        decimal? Humidity { get; set; }
        long? ActivityTick { get; set; }
    }
}
