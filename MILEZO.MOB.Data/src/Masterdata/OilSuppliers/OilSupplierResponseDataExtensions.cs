/*
 * Builds a local OilSupplier from a server response, the reverse of ToApiModel: the shared helper
 * fills the common model fields, then ids are turned into strings and each supplier field is
 * copied.
 */
using MILEZO.MOB.Api.Masterdata.OilSuppliers;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers
{
    public static class OilSupplierResponseDataExtensions
    {
        /// <summary>
        /// Converts a OilSupplier api model to a OilSupplier model.
        /// </summary>
        public static OilSupplier ToModel(this OilSupplierResponseData responseData)
        {
            OilSupplier model = new OilSupplier();

            // The common fields are parsed first, so the explicit Id and FarmId assignments below
            // have the last word.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            // If the response FarmId is a nullable Guid with no value, ToString yields an empty
            // string, not null.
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
