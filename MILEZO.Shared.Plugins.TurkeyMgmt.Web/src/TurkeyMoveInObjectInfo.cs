/*
 * Turkey move-in metadata, inherited whole from MoveInObjectInfo.
 */
using MILEZO.Shared.Production.MoveIn;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyMoveInObjectInfo : MoveInObjectInfo
    {
    }
}
