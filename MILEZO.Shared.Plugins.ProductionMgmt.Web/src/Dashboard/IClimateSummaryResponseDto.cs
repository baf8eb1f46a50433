/*
 * Declares one summary point at a tick: average, minimum and maximum of a reading type for a
 * sensor placement.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IClimateSummaryResponseDto
    {
        long Tick { get; set; }
        decimal Avg { get; set; }
        decimal Min { get; set; }
        decimal Max { get; set; }
        SensorReadingType ReadingType { get; set; }
        SensorPlacement Placement { get; set; }
    }
}
