/*
 * Turkey water consumption metadata, inherited unchanged from WaterConsumptionObjectInfo.
 */
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web
{
    public class TurkeyWaterConsumptionObjectInfo : WaterConsumptionObjectInfo
    {
    }
}
