/*
 * Exposes an attachment's string Id as a hidden Guid property with id "id", converting between
 * string and Guid on each read and write.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "id";

        #region Constructors

        public IdProperty() : base()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false,
            };
        }
        #endregion

        protected override Guid? InternalValue
        {
            // Guid.Parse throws if Id is null or not a Guid string.
            get => Guid.Parse(Obj.Id);
            // Null is stored as the Guid.Empty string, so reading it back gives Guid.Empty, not
            // null.
            set => Obj.Id = value == null ? Guid.Empty.ToString() : value.Value.ToString();
        }
    }
}
