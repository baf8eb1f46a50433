/*
 * Describes one attachment: the object it belongs to, its caption, its web, thumbnail, local and
 * temporary file paths, and a nullable link expiry value.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Attachments
{
    public class Attachment : BaseFarmModel
    {
        public string ObjectId { get; set; }
        public string Caption { get; set; }
        public string WebPath { get; set; }
        public string ThumbnailPath { get; set; }
        public long? LinkExpiryTicks { get; set; }
        public string LocalFilePath { get; set; }

        public string TemporaryFilePath { get; set; }
    }
}
