/*
 * Exposes the string Id of an animal catcher as a hidden Guid property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "id";

        protected override System.Guid? InternalValue
        {
            // Parses on every read, so Obj.Id must hold a GUID string or Guid.Parse throws.
            get { return System.Guid.Parse(Obj.Id); }
            // A null value is stored as the string form of Guid.Empty, so this setter never leaves
            // Obj.Id null.
            set { Obj.Id = value?.ToString() ?? System.Guid.Empty.ToString(); }
        }

        public IdProperty()
        {
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = Data.Property.DataType.Guid,
                Visible = false
            };
        }
    }
}
