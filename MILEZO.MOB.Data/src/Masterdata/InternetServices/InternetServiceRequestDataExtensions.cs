/*
 * Builds the API request object for an internet service from the local model. It parses the string
 * ids back into GUIDs and copies the address, contact and timestamp fields as they are.
 */
using MILEZO.MOB.Api.Masterdata.InternetServices;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.InternetServices
{
    public static class InternetServiceRequestDataExtensions
    {
        #region To API Model
        public static InternetServiceRequestData ToApiModel(this InternetService requestData)
        {
            InternetServiceRequestData apiModel = new InternetServiceRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = requestData.FarmId.StringToNullableGuid(),
                Name = requestData.Name,
                Street = requestData.Street,
                PostalCode = requestData.PostalCode,
                City = requestData.City,
                Region = requestData.Region,
                Country = requestData.Country,
                ContactPerson = requestData.ContactPerson,
                Phone = requestData.Phone,
                Email = requestData.Email,
                Fax = requestData.Fax
            };
            // The created and modified times are copied without conversion.
            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;
            return apiModel;
        }
        #endregion To API Model
    }
}
