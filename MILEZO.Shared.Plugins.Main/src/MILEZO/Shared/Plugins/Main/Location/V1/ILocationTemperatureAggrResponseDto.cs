/*
 * Temperature aggregate that adds Avg and SensorPlacement to the base, and names a sensor through
 * SensorId and SensorName; SensorId may be null.
 */
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationTemperatureAggrResponseDto : ILocationAggrResponseDto
    {
        Guid? SensorId { get; set; }
        string SensorName { get; set; }
        decimal Avg { get; set; }        
        SensorPlacement SensorPlacement { get; set; }
    }
}
