/*
 * Declares aim and actual laying rates for one batch day, both nullable.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface ILayingRateResponseDto
    {
        int BatchDay { get; set; }
        decimal? AimLayingRate { get; set; }
        decimal? ActualLayingRate { get; set; }
    }
}
