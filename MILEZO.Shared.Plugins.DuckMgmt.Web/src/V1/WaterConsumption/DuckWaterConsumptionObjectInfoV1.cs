/*
 * Version 1 water-consumption metadata for ducks: it makes the total consumption optional and adds
 * an optional per-animal consumption field.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V1.WaterConsumption
{
    public class DuckWaterConsumptionObjectInfoV1 : DuckWaterConsumptionObjectInfo
    {
        #region Properties

        /// <summary>
        /// Bounded between zero and 9999 and rebuilt on every read, matching the nullable
        /// per-animal field on the V1 request interface.
        /// </summary>
        public NumericPropMetadata WaterConsumptionPerAnimal =>
            new NumericPropMetadata(mandatory: false, minValue: decimal.Zero, maxValue: 9999M);

        public override NumericPropMetadata TotalWaterConsumption
        {
            get
            {
                NumericPropMetadata totalWaterConsumption = base.TotalWaterConsumption;
                // Only Required is cleared; whatever else the base getter set is kept.
                totalWaterConsumption.Required = false;
                return totalWaterConsumption;
            }
        }

        #endregion // Properties
    }
}
