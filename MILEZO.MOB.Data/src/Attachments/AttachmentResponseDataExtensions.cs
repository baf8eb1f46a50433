/*
 * Builds a local Attachment from server data: common fields first, then GUIDs as strings, the
 * server Path as WebPath and the Thumbnail as ThumbnailPath, with LocalFilePath left for the API
 * manager to set.
 */
using MILEZO.MOB.Api.Attachments;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Attachments
{
    public static class AttachmentResponseDataExtensions
    {
        public static Attachment ToModel(this AttachmentResponseData responseData)
        {
            var model = new Attachment();
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.FarmId = responseData.FarmId.ToString();
            model.ObjectId = DataParsingHelper.NullableGuidToString(responseData.ObjectId);
            model.Id = responseData.Id.ToString();
            model.Caption = responseData.Caption;
            model.WebPath = responseData.Path;
            model.ThumbnailPath = responseData.Thumbnail;
            model.LinkExpiryTicks = responseData.LinkExpiryTicks;

            return model;
        }
    }
}
