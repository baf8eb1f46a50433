/*
 * Exposes a medicament's string Id as a hidden Guid property, converting between text and Guid on
 * each read and write.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Medicament;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Medicament>
    {
        public static readonly string METADATA_ID = "id";
        protected override Guid? InternalValue
        {
            // Guid.Parse throws if Id is null or not in GUID form.
            get { return Guid.Parse(Obj.Id); }
            // Setting null stores Guid.Empty as text, so this setter never leaves Id null.
            set { Obj.Id = (value ?? Guid.Empty).ToString(); }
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
