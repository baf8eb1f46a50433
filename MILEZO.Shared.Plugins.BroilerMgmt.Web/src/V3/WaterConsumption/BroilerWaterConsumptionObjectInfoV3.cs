/*
 * Version 3 water consumption metadata, adding nothing to BroilerWaterConsumptionObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.WaterConsumption
{
    public class BroilerWaterConsumptionObjectInfoV3 : BroilerWaterConsumptionObjectInfo
    {
    }
}
