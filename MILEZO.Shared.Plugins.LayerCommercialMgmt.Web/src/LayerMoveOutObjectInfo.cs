/*
 * Layer move-out metadata that takes every rule from the shared MoveOutObjectInfo unchanged.
 */
using MILEZO.Shared.Production.MoveOut;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerMoveOutObjectInfo : MoveOutObjectInfo
    {
    }
}
