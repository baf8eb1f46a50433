/*
 * Exposes an attachment's Caption as a string object property with id "caption". The required flag
 * and maximum length come from the shared attachment metadata, so local validation uses the same
 * limits.
 */
using MILEZO.MOB.Data.Property;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class CaptionProperty : BaseTypeStringObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "caption";

        #region Constructor

        public CaptionProperty() : base()
        {
            var attachmentObjInfoEx = new AttachmentObjectInfoExtensions();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = AttachmentPropertyName_Caption,
                ValueType = DataType.String,
                Required = attachmentObjInfoEx.Caption.Required,
            };

            // Min 0 together with Max from the shared metadata sets the allowed caption length.
            Min = 0;
            Max = attachmentObjInfoEx.Caption.MaxLength;
        }
        #endregion

        protected override string InternalValue
        {
            get => Obj.Caption;
            set => Obj.Caption = value;
        }
    }
}
