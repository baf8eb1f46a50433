/*
 * Layer water response that mirrors the request's extra fields and adds SourceType. Here Additive
 * and WaterTreatment are plain bools rather than nullable, so the response always holds a value
 * for each.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.WaterConsumption
{
    public interface ILayerWaterConsumptionResponseDto : IWaterConsumptionResponseDto, IBaseResponseData
    {
        bool Additive { get; set; }
        string AdditiveComment { get; set; }
        bool WaterTreatment { get; set; }
        string WaterTreatmentComment { get; set; }
        string Comment { get; set; }
        SourceType SourceType { get; set; }
    }
}
