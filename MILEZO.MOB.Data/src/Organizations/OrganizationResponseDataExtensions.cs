/*
 * Builds a local Organization from an API response. DataParsingHelper fills the common fields,
 * then the id is stored as a string and each business field is copied across unchanged.
 */
using System;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Organizations
{
    public static class OrganizationResponseDataExtensions
    {
        public static Organization ToModel(this OrganizationResponseData responseData)
        {
            var model = new Organization();
            // This is called first, so the Id assignment below replaces any id it writes.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            //Transform ID to strings because SQLite doesn't support Guid PKs
            model.Id = responseData.Id.ToString();
            model.Name = responseData.Name;
            model.Street = responseData.Street;
            model.PostalCode = responseData.PostalCode;
            model.City = responseData.City;
            model.Region = responseData.Region;
            model.Country = responseData.Country;
            model.Phone = responseData.Phone;
            model.Email = responseData.Email;
            model.Fax = responseData.Fax;
            model.RegisterId = responseData.RegisterId;
            model.CurrencySymbol = responseData.CurrencySymbol;

            return model;
        }
    }
}
