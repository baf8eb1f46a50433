/*
 * Declares a named sensor's average temperature for one location.
 */
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface ISensorTemperatureDeviationResponseDto
    {
        Guid LocationId { get; set; }

        string SensorName { get; set; }

        decimal AverageTemperature { get; set; }
    }
}
