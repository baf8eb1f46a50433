/*
 * Declares per-column metadata for an attachment record. Each getter builds a new metadata object
 * every time it is read, and each is virtual, so a versioned subclass can replace it.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Attachment
{
    #region Based Metadata Class

    public class AttachmentObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata ObjectId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Caption { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata WebPath { get { return new StringPropMetadata(false, 300); } }

        #endregion

    }
    #endregion
}
