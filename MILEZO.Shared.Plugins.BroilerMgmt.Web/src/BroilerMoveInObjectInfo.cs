/*
 * Broiler-specific move-in metadata; the versioned subclasses add their own entries.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.MoveIn;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerMoveInObjectInfo : MoveInObjectInfo
    {
    }
}
