/*
 * Humidity aggregate that adds a decimal Avg and a SensorPlacement value to the aggregate base.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationHumidityAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Avg { get; set; }        
        SensorPlacement SensorPlacement { get; set; }
    }
}
