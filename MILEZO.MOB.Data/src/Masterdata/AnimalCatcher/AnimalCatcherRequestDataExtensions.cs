/*
 * Converts a local AnimalCatcher into the request type sent to the API, copying the address and
 * contact fields unchanged.
 */
using MILEZO.MOB.Api.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher
{
    public static class AnimalCatcherRequestDataExtensions 
    {
        /// <summary>
        /// requestData.Id must be a valid GUID string, because Guid.Parse throws otherwise. FarmId
        /// is converted to a nullable Guid by DataParsingHelper instead.
        /// </summary>
        public static AnimalCatcherRequestData ToApiModel(this AnimalCatcher requestData)
        {
            var responseData = new AnimalCatcherRequestData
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

            // The local creation and modification times are carried over as Ctime and Mtime after
            // the initializer.
            responseData.Ctime = requestData.CreatedTime;
            responseData.Mtime = requestData.ModifiedTime;
            return responseData;
        }
    }
}
