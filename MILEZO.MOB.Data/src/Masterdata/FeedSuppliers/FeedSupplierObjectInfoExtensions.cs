/*
 * Feed supplier metadata with three fields forced to be required: the supplier reference, the
 * customer number and the farm number. Each override takes the metadata from the base getter, sets
 * Required on it and returns it; the property classes construct this type to read required state
 * and length or range limits.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.FeedSupplier;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers
{
    public class FeedSupplierObjectInfoExtensions : FeedSupplierObjectInfo
    {
        public override ObjectPropMetadata FMSupplierId
        {
            get
            {
                var property = base.FMSupplierId;
                property.Required = true;
                return property;
            }
        }

        public override StringPropMetadata CustomerNumber
        {
            get
            {
                var property = base.CustomerNumber;
                property.Required = true;
                return property;
            }
        }

        public override StringPropMetadata FarmNumber
        {
            get
            {
                var property = base.FarmNumber;
                property.Required = true;
                return property;
            }
        }
    }
}
