/*
 * V1 egg-weight metadata, the same as LayerEggWeightObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggWeight
{
    public class LayerEggWeightObjectInfoV1 : LayerEggWeightObjectInfo
    {
    }
}
