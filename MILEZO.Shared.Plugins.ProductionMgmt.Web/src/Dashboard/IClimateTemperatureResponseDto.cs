/*
 * Declares one temperature reading at a tick, tagged with the sensor placement it came from.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IClimateTemperatureResponseDto
    {
        long ActivityTick { get; set; }
        decimal Temperature { get; set; }
        SensorPlacement SensorPlacementType { get; set; }
    }
}
