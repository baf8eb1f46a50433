/*
 * Version 1 move-out metadata, adding nothing to BroilerMoveOutObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.MoveOut
{
    public class BroilerMoveOutObjectInfoV1 : BroilerMoveOutObjectInfo
    {
    }
}
