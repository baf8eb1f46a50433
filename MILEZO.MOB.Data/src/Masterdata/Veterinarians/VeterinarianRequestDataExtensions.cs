/*
 * Maps a local Veterinarian to the request shape sent to the API. String identifiers become Guids,
 * and the contact fields and timestamps are copied as they are.
 */
using System;
using MILEZO.MOB.Api.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians
{
    public static class VeterinarianRequestDataExtensions
    {
        public static VeterinarianRequestData ToApiModel(this Veterinarian requestData)
        {
            // Guid.Parse throws if Id is null or not in Guid form, so the model needs a valid Id
            // before conversion. FarmId goes through the parsing helper instead of Guid.Parse.
            VeterinarianRequestData data = new VeterinarianRequestData()
            {
                Id = Guid.Parse(requestData.Id),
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
            // The model's CreatedTime and ModifiedTime are passed on unchanged as Ctime and Mtime.
            data.Ctime = requestData.CreatedTime;
            data.Mtime = requestData.ModifiedTime;
            return data;
        }
    }
}
