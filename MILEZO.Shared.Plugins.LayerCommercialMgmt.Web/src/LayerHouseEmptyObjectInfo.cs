/*
 * Layer house-empty metadata that takes every rule from the shared HouseEmptyObjectInfo unchanged.
 */
using MILEZO.Shared.Production.HouseEmpty;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerHouseEmptyObjectInfo : HouseEmptyObjectInfo
    {
    }
}
