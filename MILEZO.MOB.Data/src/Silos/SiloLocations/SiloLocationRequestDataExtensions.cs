/*
 * Converts a local SiloLocation into the API request model.
 */
using System;
using MILEZO.MOB.Api.Silo.SiloLocations;

namespace MILEZO.MOB.Data.Silos.SiloLocations
{
    public static class SiloLocationRequestDataExtensions
    {
        public static SiloLocationRequestData ToApiModel(this SiloLocation requestData)
        {
            // Guid.Parse throws if SiloId or LocationId is null or not a valid Guid; Id and the
            // time stamps are copied as they are.
            var apiModel = new SiloLocationRequestData
            {
                Id = requestData.Id,

                SiloId = Guid.Parse(requestData.SiloId),
                LocationId = Guid.Parse(requestData.LocationId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return apiModel;
        }
    }
}
