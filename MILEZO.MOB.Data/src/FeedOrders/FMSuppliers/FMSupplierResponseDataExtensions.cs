/*
 * Maps an API supplier response to an FMSupplier. DataParsingHelper copies the common API fields
 * first; Id, Name and Address are then set from their string forms, replacing anything the helper
 * set for them.
 */
using MILEZO.MOB.Api.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers
{
    public static class FMSupplierResponseDataExtensions
    {
        public static FMSupplier ToModel(this FMSupplierResponseData responseData)
        {
            var item = new FMSupplier();
            DataParsingHelper.ParseCommonApiModel(item, responseData);
            item.Id = responseData.Id.ToString();
            item.Name = responseData.Name.ToString();
            item.Address = responseData.Address.ToString();
            return item;
        }
    }
}
