/*
 * Version 1 house-empty metadata, adding nothing to BroilerHouseEmptyObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.HouseEmpty
{
    public class BroilerHouseEmptyObjectInfoV1 : BroilerHouseEmptyObjectInfo
    {
    }
}
