/*
 * V1 move-out metadata, identical to TurkeyMoveOutObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.MoveOut
{
    public class TurkeyMoveOutObjectInfoV1 : TurkeyMoveOutObjectInfo
    {
    }
}
