/*
 * V1 weight metadata, the same as LayerWeightObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Weight
{
    public class LayerWeightObjectInfoV1 : LayerWeightObjectInfo
    {
    }
}
