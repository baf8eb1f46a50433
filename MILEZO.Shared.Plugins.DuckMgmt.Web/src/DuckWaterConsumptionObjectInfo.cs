/*
 * Duck subclass of the shared water-consumption metadata; the V1, V2 and V3 water-consumption
 * types all derive from it.
 */
using MILEZO.Shared.Production.WaterConsumption;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web
{
    public class DuckWaterConsumptionObjectInfo : WaterConsumptionObjectInfo
    {
        public DuckWaterConsumptionObjectInfo() : base()
        {
        }
    }
}
