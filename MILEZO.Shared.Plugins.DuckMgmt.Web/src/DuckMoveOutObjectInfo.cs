/*
 * Duck subclass of the shared move-out metadata, inheriting every property unchanged from the base
 * type.
 */
using MILEZO.Shared.Production.MoveOut;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckMoveOutObjectInfo : MoveOutObjectInfo
    {
        public DuckMoveOutObjectInfo() : base()
        {
        }
    }
}
