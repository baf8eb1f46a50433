/*
 * Attachment response: compared with the request, ObjectId is non-nullable, and it adds farm id,
 * path, thumbnail, link expiry ticks and a deletion flag.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Attachment.V1
{
    public interface IAttachmentResponseData:IBaseResponseData
    {
        Guid Id { get; set; }
        Guid ObjectId { get; set; }
        Guid FarmId { get; set; }
        string Caption { get; set; }
        string Path { get; set; }
        string Thumbnail { get; set; }
        long LinkExpiryTicks { get; set; }
        bool IsDeleted { get; set; }
    }
}
