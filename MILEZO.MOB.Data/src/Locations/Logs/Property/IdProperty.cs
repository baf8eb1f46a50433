/*
 * Exposes a LocationLog's string Id as a hidden Guid property.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Locations.Logs.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<LocationLog>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            get
            {
                // Id must hold a GUID string or Guid.Parse throws. Setting null stores Guid.Empty
                // as text, so the getter then returns Guid.Empty rather than null.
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
                DisplayName = string.Empty,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
