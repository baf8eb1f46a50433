/*
 * Light aggregate with the same extra members as the temperature aggregate: a nullable SensorId,
 * SensorName, SensorPlacement and a decimal Avg.
 */
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ILocationLightAggrResponseDto : ILocationAggrResponseDto
    {
        Guid? SensorId { get; set; }
        string SensorName { get; set; }
        decimal Avg { get; set; }        
        SensorPlacement SensorPlacement { get; set; }
    }
}
