/*
 * Builds a local feed supplier from an API response. It first applies the shared common fields,
 * then copies the supplier's own fields, storing GUID values as strings to suit the local model.
 */
using MILEZO.MOB.Api.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers
{
    public static class FeedSupplierResponseDataExtensions
    {
        public static FeedSupplier ToModel(this FeedSupplierResponseData responseData)
        {
            var model = new FeedSupplier();
            // Runs before the field copies, so any Id or FarmId it sets is overwritten by the
            // assignments below.
            model.ParseCommonApiModel(responseData);
            // GUIDs are turned into text with ToString, matching the string id columns that the
            // request mapper parses back.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            model.Street = responseData.Street;
            model.PostalCode = responseData.PostalCode;
            model.City = responseData.City;
            model.Region = responseData.Region;
            model.Country = responseData.Country;
            model.ContactPerson = responseData.ContactPerson;
            model.Phone = responseData.Phone;
            model.Email = responseData.Email;
            model.Fax = responseData.Fax;
            model.SelfProduced = responseData.SelfProduced;
            model.EnableFeedOrder = responseData.EnableFeedOrder;
            model.FarmNumber = responseData.FarmNumber;
            model.CustomerNumber = responseData.CustomerNumber;
            model.CooperativeNumber = responseData.CooperativeNumber;
            // FMSupplierId is converted to text in the same way as the ids, while the order
            // amounts and flags are copied unchanged.
            model.FMSupplierId = responseData.FMSupplierId.ToString();
            model.MinOrderAmount = responseData.MinOrderAmount;
            model.MaxOrderAmount = responseData.MaxOrderAmount;
            model.AutoAccept = responseData.AutoAccept;
            return model;
        }
    }
}
