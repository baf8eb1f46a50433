/*
 * Builds a local service provider from an API response, filling the shared base fields first and
 * then the ids and contact fields.
 */
using MILEZO.MOB.Api.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders
{
    public static class ServiceProviderResponseDataExtensions
    {
        public static ServiceProvider ToModel(this ServiceProviderResponseData responseData)
        {
            var model = new ServiceProvider();
            
            // This runs first, so the Id and FarmId assigned below overwrite anything the helper
            // set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            
            // Concatenating with "" turns the ids into strings and never produces null.
            model.Id = "" + responseData.Id;
            model.FarmId = "" + responseData.FarmId;
            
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
