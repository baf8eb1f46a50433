/*
 * Exposes a Location's int Priority as a hidden numeric property with zero decimal places, with
 * Min and Max taken from LocationObjectInfo. LocationManager's queries sort by this same field.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using System;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class PriorityProperty : BaseTypeNumericObjProperty<Location>
    {
        public static readonly string METADATA_ID = "priority";

        protected override decimal? InternalValue
        {
            get
            {
                // The getter widens int to decimal. The setter casts back to int, which drops the
                // fraction toward zero (for example, 2.7 becomes 2 and -2.7 becomes -2) and throws
                // OverflowException for values outside the int range.
                return Obj.Priority == null ? default(decimal?) : (decimal)Obj.Priority.Value;
            }
            set
            {
                Obj.Priority = value == null ? default(int?) : (int)value.Value;
            }
        }

        public PriorityProperty()
        {
            LocationObjectInfo locationMetadata = new LocationObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.LocationPropertyName_Priority,
                Precision = 0,
                ValueType = DataType.Numeric,
                Visible = false,
                Required = locationMetadata.Priority.Required
            };

            Min = locationMetadata.Priority.Min;
            Max = locationMetadata.Priority.Max;
        }
    }
}
