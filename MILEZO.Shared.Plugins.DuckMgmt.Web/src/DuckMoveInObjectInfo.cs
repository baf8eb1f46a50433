/*
 * Duck subclass of the shared move-in metadata; the V1 move-in type adds a mandatory BreedId on
 * top of it.
 */
using MILEZO.Shared.Production.MoveIn;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckMoveInObjectInfo : MoveInObjectInfo
    {
        public DuckMoveInObjectInfo() : base()
        {
        }
    }
}
