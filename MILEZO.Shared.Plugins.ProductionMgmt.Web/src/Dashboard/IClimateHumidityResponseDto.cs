/*
 * Declares one humidity reading at a tick, tagged with the sensor placement it came from.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IClimateHumidityResponseDto
    {
        long ActivityTick { get; set; }
        decimal Humidity { get; set; }
        SensorPlacement SensorPlacementType { get; set; }
    }
}
