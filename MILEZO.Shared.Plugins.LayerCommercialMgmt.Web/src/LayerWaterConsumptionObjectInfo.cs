/*
 * Layer water metadata that takes every rule from the shared WaterConsumptionObjectInfo unchanged.
 */
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerWaterConsumptionObjectInfo : WaterConsumptionObjectInfo
    {
    }
}
