/*
 * Maps a local service provider to the request shape sent to the API. The string ids are converted
 * to Guid values, and the address, contact and timestamp fields are copied one to one.
 */
using MILEZO.MOB.Api.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.ServiceProviders
{
    public static class ServiceProviderRequestDataExtensions
    {
        public static ServiceProviderRequestData ToApiModel(this ServiceProvider requestData)
        {
            // Guid.Parse throws if Id is null or not GUID text, while FarmId goes through a helper
            // that yields a nullable Guid.
            var apiModel = new ServiceProviderRequestData
            {
                Id = System.Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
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
            
            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;
            
            return apiModel;
        }
    }
}
