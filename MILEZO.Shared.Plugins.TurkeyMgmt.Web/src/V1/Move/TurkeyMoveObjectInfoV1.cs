/*
 * V1 move metadata, identical to TurkeyMoveObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Move
{
    public class TurkeyMoveObjectInfoV1 : TurkeyMoveObjectInfo
    {
    }
}
