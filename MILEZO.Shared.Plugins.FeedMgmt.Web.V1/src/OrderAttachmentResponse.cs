/*
 * Attachment of an order, with every member settable; Size arrives as text and ExpiryTicks as a
 * long.
 */
namespace MILEZO.Shared.Plugins.FeedMgmt.Web.V1
{
    public class OrderAttachmentResponse
    {
        public string Caption { get; set; }
        public string FileName { get; set; }
        public string Type { get; set; }
        public string Size { get; set; }
        public string Url { get; set; }
        public long ExpiryTicks { get; set; }
    }
}
