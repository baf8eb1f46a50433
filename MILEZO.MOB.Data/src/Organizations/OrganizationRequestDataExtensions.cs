/*
 * Turns a local Organization into the API request shape, copying its name, address, contact
 * details, register id and currency symbol.
 */
using System;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Organizations
{
    public static class OrganizationRequestDataExtensions
    {
        public static OrganizationRequestData ToApiModel(this Organization requestData)
        {
            return new OrganizationRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                Name = requestData.Name,
                Street = requestData.Street,
                PostalCode = requestData.PostalCode,
                City = requestData.City,
                Region = requestData.Region,
                Country = requestData.Country,
                Phone = requestData.Phone,
                Email = requestData.Email,
                Fax = requestData.Fax,
                RegisterId = requestData.RegisterId,
                CurrencySymbol = requestData.CurrencySymbol
            };
        }
    }
}
