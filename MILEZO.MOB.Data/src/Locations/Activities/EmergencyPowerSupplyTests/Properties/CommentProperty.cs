/*
 * String property for the test's free-text comment, with its display name and required flag set
 * from the shared object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests.Properties
{
    public class CommentProperty : BaseTypeStringObjProperty<LocationEmergencyPowerSupplyTest>
    {
        public static readonly string METADATA_ID = "comment";

        protected override string InternalValue
        {
            // Reads and writes Comment directly on the object currently bound to the property.
            get => Obj.Comment;
            set => Obj.Comment = value;
        }

        public CommentProperty()
        {
            var info = new EmergencyPowerSupplyTestObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.EmergencyPowerSupplyTestPropertyName_Comment,
                ValueType = DataType.String,
                Required = info.Comment.Required,
            };
            // Length limits are a zero minimum and the maximum length that the object info defines
            // for the comment.
            Min = 0;
            Max = info.Comment.MaxLength;
        }
    }
}
