/*
 * V1 house-empty metadata, the same as LayerHouseEmptyObjectInfo because it overrides nothing.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.HouseEmpty
{
    public class LayerHouseEmptyObjectInfoV1 : LayerHouseEmptyObjectInfo
    {
    }
}
