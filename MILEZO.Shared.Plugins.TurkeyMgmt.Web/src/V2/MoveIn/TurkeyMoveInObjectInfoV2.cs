/*
 * V2 move-in metadata, identical to TurkeyMoveInObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.MoveIn
{
    public class TurkeyMoveInObjectInfoV2 : TurkeyMoveInObjectInfo
    {
    }
}
