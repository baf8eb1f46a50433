/*
 * Converts a local Silo into the request body for the silo API, turning string ids back into
 * Guids.
 */
using System;
using MILEZO.MOB.Api.Silo.Silos;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Silos
{
    public static class SiloRequestDataExtensions
    {
        public static SiloRequestData ToApiModel(this Silo requestData)
        {
            // Guid.Parse throws on a null or malformed Id. Farm and component ids go through the
            // nullable helper, and fill level, feed figures, forecast and device id are not sent.
            return new SiloRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                ComponentId = DataParsingHelper.StringToNullableGuid(requestData.ComponentId),
                Capacity = requestData.Capacity,
                WarningAmount = requestData.WarningAmount,
                Priority = requestData.Priority,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
