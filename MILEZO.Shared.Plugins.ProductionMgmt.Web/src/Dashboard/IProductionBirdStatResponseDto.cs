/*
 * Declares a bird count at a tick, used for move-in and move-out series.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IProductionBirdStatResponseDto
    {
        long ActivityTick { get; set; }
        int NumberOfBirds { get; set; }
    }
}
