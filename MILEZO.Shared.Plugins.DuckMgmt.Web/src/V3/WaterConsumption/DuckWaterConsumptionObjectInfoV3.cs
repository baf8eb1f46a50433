/*
 * Version 3 water-consumption metadata for ducks with no changes, so the base rules for total
 * consumption apply.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V3.WaterConsumption
{
    public class DuckWaterConsumptionObjectInfoV3 : DuckWaterConsumptionObjectInfo
    {
        #region Properties

        public DuckWaterConsumptionObjectInfoV3() : base()
        {
        }

        #endregion // Properties
    }
}
