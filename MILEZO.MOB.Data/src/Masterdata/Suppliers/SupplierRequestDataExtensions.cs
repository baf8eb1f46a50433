/*
 * Maps a local Supplier to the API request shape so local changes can be sent to the server. The
 * string ids become GUIDs, and all other fields, including the created and modified times, are
 * copied across unchanged.
 */
using System;
using MILEZO.MOB.Api.Masterdata.Suppliers;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Suppliers;

namespace MILEZO.MOB.Data.Masterdata.Suppliers
{
    public static class SupplierRequestDataExtensions
    {
        /// <summary>
        /// Id must hold a valid GUID string, because Guid.Parse throws on anything else; FarmId
        /// goes through the parsing helper instead. Ctime and Mtime are copied as the raw stored
        /// values, with no time-zone conversion.
        /// </summary>
        public static SupplierRequestData ToApiModel(this Supplier requestData)
        {
            return new SupplierRequestData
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
                Fax = requestData.Fax,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
