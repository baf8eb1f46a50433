/*
 * Exposes an attachment's WebPath as a visible string property with id "webpath". Its required
 * flag and maximum length come from the shared attachment metadata, so local checks match those
 * limits.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MOB.Common.Http;
using System;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Attachments.Property
{
    public class WebPathProperty : BaseTypeStringObjProperty<Attachment>
    {
        public static readonly string METADATA_ID = "webpath";

        #region Constructor

        public WebPathProperty() : base()
        {
            var attachmentObjInfoEx = new AttachmentObjectInfoExtensions();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = AttachmentPropertyName_WebPath,
                ValueType = DataType.String,
                Required = attachmentObjInfoEx.WebPath.Required,
            };

            Min = 0;
            // Min 0 together with the shared metadata's MaxLength sets the allowed length for the
            // web path string.
            Max = attachmentObjInfoEx.WebPath.MaxLength;
        }
        #endregion

        protected override string InternalValue
        {
            get => Obj.WebPath;
            set => Obj.WebPath = value;
        }
    }
}
