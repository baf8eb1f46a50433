/*
 * Exposes a silo-location link's Id as a hidden string property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.SiloLocations.Property
{
    public class IdProperty : BaseTypeStringObjProperty<SiloLocation>
    {
        public static readonly string METADATA_ID = "id";

        protected override string InternalValue
        {
            // Unlike the silo and log Id properties, the value stays a string with no Guid
            // parsing, so a malformed Id does not throw here.
            get => Obj.Id;
            set => Obj.Id = value;
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.String,
                Visible = false
            };
        }
    }
}
