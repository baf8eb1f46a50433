/*
 * Version 1 water consumption metadata. It adds WaterConsumptionPerAnimal, built with false, 0 and
 * 9999, and it takes the inherited TotalWaterConsumption metadata and sets Required to false,
 * leaving its other settings as the base defines them.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.WaterConsumption
{
    public class BroilerWaterConsumptionObjectInfoV1 : BroilerWaterConsumptionObjectInfo
    {
        public NumericPropMetadata WaterConsumptionPerAnimal =>
            new NumericPropMetadata(false, 0, 9999);

        public override NumericPropMetadata TotalWaterConsumption
        {
            get
            {
                var meta = base.TotalWaterConsumption;
                meta.Required = false;
                return meta;
            }
        }
    }
}
