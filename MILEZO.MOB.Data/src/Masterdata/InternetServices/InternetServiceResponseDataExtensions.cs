/*
 * Turns an internet-service API response into a new InternetService model. Common fields come from
 * DataParsingHelper, then the ids are converted to strings and the name, address and contact
 * fields are copied unchanged.
 */
using MILEZO.MOB.Api.Masterdata.InternetServices;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.InternetServices
{
    public static class InternetServiceResponseDataExtensions
    {
        #region To Data Model
        public static InternetService ToModel(this InternetServiceResponseData responseData)
        {
            InternetService model = new InternetService();
            // Runs first, so the Id and FarmId assigned right after it replace anything it set for
            // them.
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
