/*
 * V2 water consumption metadata, identical to TurkeyWaterConsumptionObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.WaterConsumption
{
    public class TurkeyWaterConsumptionObjectInfoV2 : TurkeyWaterConsumptionObjectInfo
    {
    }
}
