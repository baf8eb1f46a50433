/*
 * Exposes an attachment's ObjectId, the id of the record it belongs to, as a hidden string
 * property with id "objectid". GetAllDataByObjectId and GetFailedDataByObjectId filter on this
 * field.
 */
using MILEZO.MOB.Data.Property;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class ObjectIdProperty : BaseTypeStringObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "objectid";
        #region Constructors

        public ObjectIdProperty() : base()
        {
            var attachmentObjInfoEx = new AttachmentObjectInfoExtensions();
            // Only the required flag is taken from the shared metadata. Unlike the other string
            // properties, no Min or Max length is assigned here.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = AttachmentPropertyName_ObjectId,
                Required = attachmentObjInfoEx.ObjectId.Required,
                ValueType = DataType.String,
                Visible = false,
            };
        }
        #endregion

        protected override string InternalValue
        {
            get => Obj.ObjectId;
            set => Obj.ObjectId = value;
        }
    }
}
