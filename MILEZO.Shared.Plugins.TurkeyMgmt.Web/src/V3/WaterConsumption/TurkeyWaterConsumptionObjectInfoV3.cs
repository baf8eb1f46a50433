/*
 * V3 water consumption metadata, identical to TurkeyWaterConsumptionObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V3.WaterConsumption
{
    public class TurkeyWaterConsumptionObjectInfoV3 : TurkeyWaterConsumptionObjectInfo
    {
       
    }
}
