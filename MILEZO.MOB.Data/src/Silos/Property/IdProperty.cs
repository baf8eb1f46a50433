/*
 * Maps a silo's string Id to a hidden Guid property.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Silo>
    {
        protected override Guid? InternalValue
        {
            // Guid.Parse throws on a null or malformed stored Id.
            get => Guid.Parse(Obj.Id);
            // Null is written as the text of Guid.Empty, so reading it back gives Guid.Empty,
            // never null.
            set => Obj.Id = (value ?? Guid.Empty).ToString();
        }

        public static readonly string METADATA_ID = "id";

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
