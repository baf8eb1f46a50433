/*
 * Feed order and supplier error codes 0 to 6; InvalidFeedOrder is 0, so
 * default(SharedFeedErrorCode) reads as it.
 */
namespace MILEZO.Shared.Plugins.FeedMgmt.Error
{
    public enum SharedFeedErrorCode
    {
        //Feed order
        InvalidFeedOrder = 0,
        InvalidFeedSupplier = 1,

        //Feed item
        FMSupplierNotFound = 2,
        FeedSupplierEmailNotAvailable = 3,

        // Status change
        FeedOrderNotFound = 4,
        InvalidOrderStatusChange = 5,

        FeedOrderItemProductNumberNotAvailable = 6
    }
}
