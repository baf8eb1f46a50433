/*
 * Presents a silo's integer Priority through the decimal-based numeric property, with zero
 * decimals and with the required flag and bounds taken from the shared description.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class PriorityProperty : BaseTypeNumericObjProperty<Silo>
    {
        protected override decimal? InternalValue
        {
            get => Obj.Priority;
            // The decimal is cast to int, which drops the fraction toward zero (2.7 becomes 2,
            // -2.7 becomes -2) and throws OverflowException outside the int range; null stays
            // null.
            set => Obj.Priority = value.HasValue ? (int)value.Value : (int?)null;
        }

        public static readonly string METADATA_ID = "priority";

        public PriorityProperty()
        {
            var siloInfo = new SiloObjectInfoExtensions();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_Priority,
                Precision = 0,
                ValueType = DataType.Numeric,
                Visible = false,
                Required = siloInfo.Priority.Required
            };
            Min = siloInfo.Priority.Min;
            Max = siloInfo.Priority.Max;
        }
    }
}
