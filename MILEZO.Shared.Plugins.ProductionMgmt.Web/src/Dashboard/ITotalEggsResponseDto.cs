/*
 * Declares egg counts at a tick for two classes, plus an aim total, all nullable.
 */
namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Dashboard
{
    public interface ITotalEggsResponseDto
    {
        long ActivityTick { get; set; }
        int? NumOfEggsClassA { get; set; }
        int? NumOfEggsClassB { get; set; }
        int? NumOfAllEggsAim { get; set; }
    }
}
