/*
 * V1 water consumption response: the shared interface plus a nullable per-animal consumption
 * amount.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.WaterConsumption
{
    public interface ITurkeyWaterConsumptionResponseDto : IWaterConsumptionResponseDto
    {
        decimal? WaterConsumptionPerAnimal { get; set; }
    }
}
