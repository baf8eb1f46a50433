/*
 * V1 house-empty metadata, identical to TurkeyHouseEmptyObjectInfo.
 */
namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.HouseEmpty
{
    public class TurkeyHouseEmptyObjectInfoV1 : TurkeyHouseEmptyObjectInfo
    {
    }
}
