/*
 * Maps a local OilSupplier to the request type sent to the server, turning string ids into Guids
 * and copying timestamps and contact fields unchanged.
 */
using MILEZO.MOB.Api.Masterdata.OilSuppliers;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers
{
    public static class OilSupplierRequestDataExtensions
    {
        /// <summary>
        /// Converts a OilSupplier model to a OilSupplier api model.
        /// </summary>
        public static OilSupplierRequestData ToApiModel(this OilSupplier requestData)
        {
            // Guid.Parse throws if Id is null or not a Guid string, whereas FarmId goes through
            // the helper into a nullable Guid. CreatedTime and ModifiedTime go out as Ctime and
            // Mtime.
            return new OilSupplierRequestData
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
