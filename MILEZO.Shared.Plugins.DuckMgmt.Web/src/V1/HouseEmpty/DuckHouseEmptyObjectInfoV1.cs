/*
 * Version 1 house-empty metadata for ducks, taking every property unchanged from the duck
 * house-empty type.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.HouseEmpty
{
    public class DuckHouseEmptyObjectInfoV1 : DuckHouseEmptyObjectInfo
    {
        public DuckHouseEmptyObjectInfoV1() : base()
        {
        }
    }
}
