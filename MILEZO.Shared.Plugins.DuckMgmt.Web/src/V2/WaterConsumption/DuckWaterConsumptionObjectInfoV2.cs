/*
 * Version 2 water-consumption metadata for ducks with no changes, unlike V1, which relaxes the
 * total and adds a per-animal field.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.WaterConsumption
{
    public class DuckWaterConsumptionObjectInfoV2 : DuckWaterConsumptionObjectInfo
    {
        #region Properties

        public DuckWaterConsumptionObjectInfoV2() : base()
        {
        }

        #endregion // Properties
    }
}
