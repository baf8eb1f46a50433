/*
 * Broiler-specific house-empty metadata, inheriting all of HouseEmptyObjectInfo unchanged.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.HouseEmpty;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerHouseEmptyObjectInfo : HouseEmptyObjectInfo
    {
    }
}
