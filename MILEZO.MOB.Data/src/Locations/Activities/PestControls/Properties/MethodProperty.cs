/*
 * String property for the application method of a pest control, limited in length from zero up to
 * the object info's maximum.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    public class MethodProperty : BaseTypeStringObjProperty<LocationPestControl>
    {
        public static readonly string METADATA_ID = "method";

        protected override string InternalValue
        {
            // Reads and writes Method on the bound record.
            get => Obj.Method;
            set => Obj.Method = value;
        }

        public MethodProperty()
        {
            var info = new LocationPestControlObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.PestControlPropertyName_Method,
                ValueType = DataType.String,
                Required = info.Method.Required,
            };
            // The zero minimum lets the method be empty; the maximum and the required flag follow
            // the pest control object info.
            Min = 0;
            Max = info.Method.MaxLength;
        }
    }
}
