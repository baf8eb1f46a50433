/*
 * Converts a local Attachment into the upload payload: Id must parse as a GUID or Guid.Parse
 * throws, ObjectId becomes a nullable GUID, and the caption and times are copied.
 */
using MILEZO.MOB.Api.Attachments;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Attachments
{
    public static class AttachmentRequestDataExtensions
    {
        public static AttachmentRequestData ToApiModel(this Attachment requestData)
        {
            return new AttachmentRequestData
            {
                Id = Guid.Parse(requestData.Id),
                ObjectId = requestData.ObjectId.StringToNullableGuid(),
                Caption = requestData.Caption,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
        }
    }
}
