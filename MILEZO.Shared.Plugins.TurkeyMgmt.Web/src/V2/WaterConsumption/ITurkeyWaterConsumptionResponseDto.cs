/*
 * V2 water response that adds SourceType to the shared IWaterConsumptionResponseDto. It does not
 * carry the V1 per-animal amount.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.WaterConsumption
{
    public interface ITurkeyWaterConsumptionResponseDto : IWaterConsumptionResponseDto
    {
        SourceType SourceType { get; set; }
    }
}
