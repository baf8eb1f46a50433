/*
 * Version 2 water consumption metadata, adding nothing to BroilerWaterConsumptionObjectInfo.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.WaterConsumption
{
    public class BroilerWaterConsumptionObjectInfoV2 : BroilerWaterConsumptionObjectInfo
    {
    }
}
