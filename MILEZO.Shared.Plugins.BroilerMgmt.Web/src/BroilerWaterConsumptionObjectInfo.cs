/*
 * Broiler-specific water consumption metadata; the versioned subclasses adjust it per version.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web
{
    public class BroilerWaterConsumptionObjectInfo : WaterConsumptionObjectInfo
    {
    }
}
