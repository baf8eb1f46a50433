/*
 * Turns a gas-service API response into a new GasService model. Shared fields are filled by
 * DataParsingHelper first, then the ids are converted to strings and each address and contact
 * field is copied unchanged.
 */
using MILEZO.MOB.Api.Masterdata.GasServices;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.GasServices
{
    public static class GasServiceResponseDataExtensions
    {
        #region To Data Model
        public static GasService ToModel(this GasServiceResponseData responseData)
        {
            GasService model = new GasService();
            // Runs before the explicit assignments below, so any Id or FarmId it writes is
            // overwritten by them.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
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
        #endregion To Data Model
    }
}
