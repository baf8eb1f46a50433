/*
 * Maps a silo log's string Id to a hidden Guid property.
 */
using MILEZO.MOB.Data.Silos.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Silos.Logs.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<SiloLog>
    {
        protected override Guid? InternalValue
        {
            // Guid.Parse throws on a null or malformed stored Id rather than returning null.
            get => Guid.Parse(Obj.Id);
            // A null value is stored as the text of Guid.Empty, so a later read yields Guid.Empty,
            // not null.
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
