/*
 * V1 water metadata, the same as LayerWaterConsumptionObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.WaterConsumption
{
    public class LayerWaterConsumptionObjectInfoV1 : LayerWaterConsumptionObjectInfo
    {
    }
}
