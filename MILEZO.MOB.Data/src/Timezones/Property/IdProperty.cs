/*
 * Exposes a timezone's Id as a string property with metadata id "id", using the shared Id label
 * rather than a timezone-specific one.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Timezones.Property
{
    public class IdProperty : BaseTypeStringObjProperty<Timezone>
    {
        /// <summary>
        /// Serves as both the Id and the Name of the metadata.
        /// </summary>
        public static readonly string METADATA_ID = "id";

        protected override string InternalValue
        {
            get
            {
                return Obj.Id;
            }
            set
            {
                Obj.Id = value;
            }
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.String
            };
        }
    }
}
