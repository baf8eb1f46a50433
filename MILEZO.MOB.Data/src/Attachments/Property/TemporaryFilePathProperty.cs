/*
 * Exposes an attachment's TemporaryFilePath as a hidden string property with id
 * "temporaryfilepath". Its required flag and length limit come from
 * AttachmentObjectInfoExtensions, a mobile-only field outside the shared attachment metadata.
 */
using MILEZO.MOB.Data.Property;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class TemporaryFilePathProperty : BaseTypeStringObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "temporaryfilepath";

        #region Constructor

        public TemporaryFilePathProperty() : base()
        {
            var attachmentObjInfoEx = new AttachmentObjectInfoExtensions();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = AttachmentPropertyName_TemporaryFilePath,
                ValueType = DataType.String,
                Visible = false,
                Required = attachmentObjInfoEx.TemporaryFilePath.Required
        };

            Min = 0;
            // AttachmentObjectInfoExtensions sets this metadata to not required with a maximum
            // length of 300, so an empty path is within bounds.
            Max = attachmentObjInfoEx.TemporaryFilePath.MaxLength;
        }
        #endregion

        protected override string InternalValue
        {
            get => Obj.TemporaryFilePath;
            set => Obj.TemporaryFilePath = value;
        }
    }
}
