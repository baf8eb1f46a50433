/*
 * GUID descriptor for a vaccine's id. The model stores the id as a string, and this property
 * converts it to a GUID and back. It is hidden from default layouts.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            // Obj.Id must hold a GUID string, because Guid.Parse throws on null or on malformed
            // text.
            get => Guid.Parse(Obj.Id);
            // Clearing the value stores the all-zero GUID text rather than null, so the model's Id
            // is always parseable after a set.
            set => Obj.Id = value?.ToString() ?? Guid.Empty.ToString();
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
