/*
 * Temperature reading request with the same shape as the humidity request: a location, a decimal
 * Temperature and an ActivityTick, each possibly null.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ITemperatureRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        decimal? Temperature { get; set; }
        long? ActivityTick { get; set; }
    }
}
