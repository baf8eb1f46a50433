/*
 * Maps a local gas service to its API request payload. The string id is parsed into a GUID and the
 * farm id into a nullable GUID, and the address, contact and timestamp fields are copied across.
 */
using MILEZO.MOB.Api.Masterdata.GasServices;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.GasServices
{
    public static class GasServiceRequestDataExtensions
    {
        public static GasServiceRequestData ToApiModel(this GasService requestData)
        {
            var apiModel = new GasServiceRequestData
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
