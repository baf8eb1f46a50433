/*
 * V1 water metadata that adds WaterConsumptionPerAnimal with false, 0 and 9999, the same arguments
 * as the V1 feed per-animal amount.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.WaterConsumption
{
    public class TurkeyWaterConsumptionObjectInfoV1 : TurkeyWaterConsumptionObjectInfo
    {
        public NumericPropMetadata WaterConsumptionPerAnimal
        {
            get
            {
                return new NumericPropMetadata(false, 0, 9999);
            }
        }

        /// <summary>
        /// Takes the base TotalWaterConsumption metadata and sets Required to false before
        /// returning it.
        /// </summary>
        public override NumericPropMetadata TotalWaterConsumption
        {
            get
            {
                var metadata = base.TotalWaterConsumption;
                metadata.Required = false;
                return metadata;
            }
        }
    }
}
