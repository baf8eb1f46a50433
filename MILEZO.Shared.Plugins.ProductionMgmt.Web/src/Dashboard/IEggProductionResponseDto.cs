/*
 * Declares egg-per-hen figures at a tick. The actual values are nullable, while both aim values
 * always have a value.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface IEggProductionResponseDto
    {
        long ActivityTick { get; set; }
        decimal? EggPerHenHoused { get; set; }
        decimal? EggPerHenAlive { get; set; }
        decimal EggPerHenHousedAim { get; set; }
        decimal EggPerHenAliveAim { get; set; }
    }
}
