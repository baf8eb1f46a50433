/*
 * Declares a dead-bird percentage at a tick, used for the losses series.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IProductionDeadBirdStatResponseDto
    {
        long ActivityTick { get; set; }
        decimal PercentageOfDeadBirds { get; set; }
    }
}
