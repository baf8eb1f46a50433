/*
 * Version 2 move-in metadata, adding nothing to BroilerMoveInObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.MoveIn
{
    public class BroilerMoveInObjectInfoV2 : BroilerMoveInObjectInfo
    {
    }
}
