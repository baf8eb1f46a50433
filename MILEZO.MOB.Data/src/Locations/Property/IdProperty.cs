/*
 * Exposes a Location's string Id as a hidden Guid property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Locations.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Location>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            get
            {
                // Id must be a GUID string or Guid.Parse throws. Setting null writes Guid.Empty's
                // text, so the getter then returns Guid.Empty rather than null.
                return Guid.Parse(Obj.Id);
            }
            set
            {
                Obj.Id = value == null ? Guid.Empty.ToString() : value.Value.ToString();
            }
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
