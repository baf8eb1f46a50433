/*
 * V1 water consumption request: the shared interface plus a nullable per-animal consumption
 * amount.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.WaterConsumption
{
    public interface ITurkeyWaterConsumptionRequestDto : IWaterConsumptionRequestDto
    {
        decimal? WaterConsumptionPerAnimal { get; set; }
    }
}
