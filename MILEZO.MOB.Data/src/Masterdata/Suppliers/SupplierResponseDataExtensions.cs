/*
 * Builds a local Supplier from an API response. Fields shared by all API models are copied by the
 * common helper first, and then the supplier fields are set one by one.
 */
using MILEZO.MOB.Api.Masterdata.Suppliers;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Suppliers;

namespace MILEZO.MOB.Data.Masterdata.Suppliers
{
    public static class SupplierResponseDataExtensions
    {
        public static Supplier ToModel(this SupplierResponseData responseData)
        {
            var model = new Supplier
            {

            };
            // This runs before the assignments below, so for any field both set, the explicit
            // value here wins.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // The GUIDs from the API are stored as strings, the form the local model keeps its ids
            // in.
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

            return model;
        }
    }
}
