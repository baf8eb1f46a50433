/*
 * Duck subclass of the shared move metadata, inheriting every property unchanged from the base
 * type.
 */
using MILEZO.Shared.Production.Move;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckMoveObjectInfo : MoveObjectInfo
    {
        public DuckMoveObjectInfo() : base()
        {
        }
    }
}
