/*
 * Temperature aggregate with the same members as the V1 one, except that the inherited Id is a
 * string; SensorId may be null.
 */
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ILocationTemperatureAggrResponseDto : ILocationAggrResponseDto
    {
        Guid? SensorId { get; set; }
        string SensorName { get; set; }
        decimal Avg { get; set; }        
        SensorPlacement SensorPlacement { get; set; }
    }
}
