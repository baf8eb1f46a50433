/*
 * Builds a new local AnimalCatcher from an API response, field by field.
 */
using MILEZO.MOB.Api.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher
{
    public static class AnimalCatcherResponseDataExtensions 
    {
        public static AnimalCatcher ToModel(this AnimalCatcherResponseData responseData)
        {
            var model = new AnimalCatcher();

            // The helper fills the shared fields first. The assignments below then set Id, FarmId
            // and the catcher's own fields, so they override anything the helper wrote to the same
            // members.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // Ids are stored as strings, the form the local model uses for Id and FarmId.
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
