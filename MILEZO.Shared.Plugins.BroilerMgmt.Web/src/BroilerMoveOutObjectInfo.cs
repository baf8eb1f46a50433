/*
 * Broiler-specific move-out metadata, inheriting all of MoveOutObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.MoveOut;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerMoveOutObjectInfo : MoveOutObjectInfo
    {
    }
}
