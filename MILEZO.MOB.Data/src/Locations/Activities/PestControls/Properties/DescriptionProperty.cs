/*
 * String property for a pest control record's description, with a maximum length taken from the
 * object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    public class DescriptionProperty : BaseTypeStringObjProperty<LocationPestControl>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }

        public DescriptionProperty()
        {
            var info = new LocationPestControlObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.PestControlPropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required,
            };
            // A minimum of 0 allows an empty description; whether a value is needed depends only
            // on the Required flag from the object info.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
