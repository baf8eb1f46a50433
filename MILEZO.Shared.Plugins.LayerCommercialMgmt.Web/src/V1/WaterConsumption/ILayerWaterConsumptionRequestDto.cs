/*
 * Layer water request that adds two nullable yes/no flags to the shared water-consumption request.
 * Each flag has its own comment, and there is also a general Comment.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.WaterConsumption
{
    public interface ILayerWaterConsumptionRequestDto : IWaterConsumptionRequestDto, IBaseSyncRequestData
    {
        bool? Additive { get; set; }
        string AdditiveComment { get; set; }
        bool? WaterTreatment { get; set; }
        string WaterTreatmentComment { get; set; }
        string Comment { get; set; }
    }
}
