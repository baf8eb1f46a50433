using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Attachment;


namespace MILEZO.MOB.Data.Attachments
{
    // This class add functionalities to @see AttachmentObjectInfo properties.
    // The attachment model for mobile uses the @see AttachmentObjectInfo properties and adds additional mobile attachment properties.
    public class AttachmentObjectInfoExtensions : AttachmentObjectInfo
    {
        /// <summary>
        /// Both local paths are optional and hold up to 300 characters. The property classes read
        /// the required flag and the maximum length from here.
        /// </summary>
        public virtual StringPropMetadata LocalFilePath { get => new StringPropMetadata(false, 300); }
        public virtual StringPropMetadata TemporaryFilePath { get => new StringPropMetadata(false, 300); }
    }
}
