/*
 * Layer move-in metadata that takes every rule from the shared MoveInObjectInfo unchanged.
 */
using MILEZO.Shared.Production.MoveIn;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerMoveInObjectInfo : MoveInObjectInfo
    {
    }
}
