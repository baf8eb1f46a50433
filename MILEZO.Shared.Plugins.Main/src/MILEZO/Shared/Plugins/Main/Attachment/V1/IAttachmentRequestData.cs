/*
 * Attachment request: an id, an optional owning object id and a caption, on top of the base sync
 * fields.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Attachment.V1
{
    public interface IAttachmentRequestData: IBaseSyncRequestData
    {
        Guid Id { get; set; }
        Guid? ObjectId { get; set; }
        string Caption { get; set; }
    }
}
