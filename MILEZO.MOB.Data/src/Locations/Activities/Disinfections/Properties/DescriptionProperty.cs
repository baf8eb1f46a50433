/*
 * Makes a disinfection's free-text Description editable as a string property. Its label is the
 * disinfection description string, and the required flag and maximum come from the shared
 * disinfection object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class DescriptionProperty : BaseTypeStringObjProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }

        public DescriptionProperty()
        {
            LocationDisinfectionObjectInfo objectInfo = new LocationDisinfectionObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.DisinfectionPropertyName_Description,
                ValueType = DataType.String,
                Required = objectInfo.Description.Required
            };
            // The lower bound of 0 permits empty text. The upper bound is the MaxLength from the
            // object info.
            Min = 0;
            Max = objectInfo.Description.MaxLength;
        }
    }
}
