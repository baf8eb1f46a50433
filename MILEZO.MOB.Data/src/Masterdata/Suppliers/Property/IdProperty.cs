/*
 * Maps a supplier's string Id to a nullable Guid property that is hidden from display.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Supplier;

namespace MILEZO.MOB.Data.Masterdata.Suppliers.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Supplier>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue {
            // Guid.Parse throws when Id is null or not GUID text.
            get { return Guid.Parse(Obj.Id); }
            // A null value is stored as the text of Guid.Empty, so reading it back gives
            // Guid.Empty rather than null.
            set { Obj.Id = "" + (value.HasValue ? value.Value : Guid.Empty); }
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
