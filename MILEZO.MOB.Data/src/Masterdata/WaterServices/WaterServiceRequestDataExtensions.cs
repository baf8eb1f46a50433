/*
 * Turns a local WaterService into the request shape the API expects, copying every address and
 * contact field unchanged.
 */
using System;
using MILEZO.MOB.Api.Masterdata.WaterServices;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.WaterServices
{
    public static class WaterServiceRequestDataExtensions
    {
        public static WaterServiceRequestData ToApiModel(this WaterService requestData)
        {
            // Guid.Parse throws when Id is null or not a Guid string, so a model needs a valid id
            // before it can be sent.
            return new WaterServiceRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,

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
        }
    }
}
