/*
 * Builds a local WaterService from an API response. DataParsingHelper fills the common fields
 * first, then the identifiers are turned into strings and the rest of the fields are copied one by
 * one.
 */
using MILEZO.MOB.Api.Masterdata.WaterServices;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.WaterServices
{
    public static class WaterServiceResponseDataExtensions
    {
        public static WaterService ToModel(this WaterServiceResponseData responseData)
        {
            var model = new WaterService();
            // This runs before the explicit assignments below, so any Id or FarmId it writes is
            // replaced by their string forms.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            //Transform ID and FarmId to strings because SQLite doesn't support Guid PKs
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
