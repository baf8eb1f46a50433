/*
 * Makes a disinfection's Method text editable as a string property. The label, required flag and
 * length limit come from the disinfection resources and object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class MethodProperty : BaseTypeStringObjProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "method";

        protected override string InternalValue
        {
            get => Obj.Method;
            set => Obj.Method = value;
        }

        public MethodProperty()
        {
            LocationDisinfectionObjectInfo objectInfo = new LocationDisinfectionObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.DisinfectionPropertyName_Method,
                ValueType = DataType.String,
                Required = objectInfo.Method.Required
            };
            // The lower bound of 0 permits an empty method. The upper bound is the object info's
            // MaxLength for Method.
            Min = 0;
            Max = objectInfo.Method.MaxLength;
        }
    }
}
