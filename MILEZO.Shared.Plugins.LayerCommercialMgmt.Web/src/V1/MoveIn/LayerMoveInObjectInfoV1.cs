/*
 * V1 move-in metadata, the same as LayerMoveInObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveIn
{
    public class LayerMoveInObjectInfoV1 : LayerMoveInObjectInfo
    {
    }
}
