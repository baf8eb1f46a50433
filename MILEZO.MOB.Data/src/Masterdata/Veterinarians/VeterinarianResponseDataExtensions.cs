/*
 * Builds a local Veterinarian from an API response. A shared helper fills the common fields first;
 * then the Guid identifiers are stored as strings and the contact fields are copied one by one.
 */
using MILEZO.MOB.Api.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians
{
    public static class VeterinarianResponseDataExtensions
    {
        public static Veterinarian ToModel(this VeterinarianResponseData responseData)
        {
            Veterinarian model = new Veterinarian();
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // These assignments come after the common-field helper, so these string forms replace
            // anything the helper set for Id and FarmId.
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
