/*
 * Turkey house-empty metadata, taken unchanged from HouseEmptyObjectInfo.
 */
using MILEZO.Shared.Production.HouseEmpty;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyHouseEmptyObjectInfo : HouseEmptyObjectInfo
    {
    }
}
