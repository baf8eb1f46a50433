/*
 * V1 move-out metadata, the same as LayerMoveOutObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveOut
{
    public class LayerMoveOutObjectInfoV1 : LayerMoveOutObjectInfo
    {
    }
}
