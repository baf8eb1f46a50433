/*
 * Exposes an oil's string Id as a hidden Guid property, converting on every read and write.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Oils.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Oil>
    {
        public static readonly string METADATA_ID = "id";
        protected override Guid? InternalValue
        {
            // Throws if Id is null or not in GUID form.
            get { return Guid.Parse(Obj.Id); }
            // A null value is stored as the text of Guid.Empty, so Id is never set to null here.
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
