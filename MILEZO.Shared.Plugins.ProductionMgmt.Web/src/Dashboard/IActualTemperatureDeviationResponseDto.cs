/*
 * Declares the temperature figures for one location. It holds actual, outside, aim minimum and
 * maximum, and controller set values, all nullable.
 */
using System;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IActualTemperatureDeviationResponseDto
    {
        Guid LocationId { get; set; }

        decimal? ActualTemperature { get; set; }

        decimal? OutsideTemperature { get; set; }

        decimal? AimMinTemperature { get; set; }

        decimal? AimMaxTemperature { get; set; }

        decimal? SetTempController { get; set; }
    }
}
