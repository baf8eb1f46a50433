/*
 * Extends the shared water consumption response with a SourceType value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.WaterConsumption
{
    public interface IBroilerWaterConsumptionResponseDto : IWaterConsumptionResponseDto
    {
        SourceType SourceType { get; set; }
    }
}
