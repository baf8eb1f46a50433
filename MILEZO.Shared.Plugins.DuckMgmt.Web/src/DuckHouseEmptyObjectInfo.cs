/*
 * Duck subclass of the shared house-empty metadata with nothing beyond a constructor that chains
 * to the base.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.HouseEmpty;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckHouseEmptyObjectInfo : HouseEmptyObjectInfo
    {
        public DuckHouseEmptyObjectInfo() : base()
        {
        }
    }
}
