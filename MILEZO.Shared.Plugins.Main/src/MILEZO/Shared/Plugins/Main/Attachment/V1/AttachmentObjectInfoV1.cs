/*
 * Version 1 attachment metadata. It overrides nothing, so every column reports the values from
 * AttachmentObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Attachment.V1
{
    #region Versioned Metadata Class

    public class AttachmentObjectInfoV1 : AttachmentObjectInfo
    {
        #region Columns

        #endregion

    }
    #endregion
}
