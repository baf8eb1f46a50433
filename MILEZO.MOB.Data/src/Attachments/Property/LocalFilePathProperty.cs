/*
 * Exposes an attachment's LocalFilePath as a string property with id "localfilepath". Its limits
 * come from AttachmentObjectInfoExtensions rather than the shared attachment metadata.
 */
using MILEZO.MOB.Data.Property;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class LocalFilePathProperty : BaseTypeStringObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "localfilepath";

        #region Constructor

        public LocalFilePathProperty() : base()
        {
            var attachmentObjInfoEx = new AttachmentObjectInfoExtensions();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = AttachmentPropertyName_LocalFilePath,
                ValueType = DataType.String,
                Required = attachmentObjInfoEx.LocalFilePath.Required,
            };

            Min = 0;
            // AttachmentObjectInfoExtensions sets this metadata to not required with a maximum of
            // 300, so any path from 0 to 300 characters is within bounds.
            Max = attachmentObjInfoEx.LocalFilePath.MaxLength;
        }
        #endregion

        protected override string InternalValue
        {
            get => Obj.LocalFilePath;
            set => Obj.LocalFilePath = value;
        }
    }
}
