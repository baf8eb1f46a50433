/*
 * Humidity aggregate that adds a decimal Avg and a SensorPlacement to the string-keyed base.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ILocationHumidityAggrResponseDto : ILocationAggrResponseDto
    {
        decimal Avg { get; set; }        
        SensorPlacement SensorPlacement { get; set; }
    }
}
