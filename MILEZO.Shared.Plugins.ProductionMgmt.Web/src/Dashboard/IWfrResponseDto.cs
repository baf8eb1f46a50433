/*
 * Declares the maximum and minimum Wfr at a tick.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IWfrResponseDto
    {
        long ActivityTick { get; set; }
        decimal MaxWfr { get; set; }
        decimal MinWfr { get; set; }
    }
}
