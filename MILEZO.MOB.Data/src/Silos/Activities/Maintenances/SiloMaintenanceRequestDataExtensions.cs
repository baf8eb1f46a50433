/*
 * Turns a local maintenance row into the API request, parsing the string Id with Guid.Parse and
 * the silo and provider ids with DataParsingHelper.StringToNullableGuid.
 */
namespace MILEZO.MOB.Data.Silos.Activities.Maintenances
{
    using System;
    using MILEZO.MOB.Api.Silo.Activities.Maintenances;
    using MILEZO.MOB.Data.Helper;

    public static class SiloMaintenanceRequestDataExtensions
    {
        public static SiloMaintenanceRequestData ToApiModel(this SiloMaintenance requestData)
        {
            // Guid.Parse throws on a null or malformed Id, so a row must carry a valid GUID before
            // it can be sent.
            return new SiloMaintenanceRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                Description = requestData.Description,
                ServiceProviderId = DataParsingHelper.StringToNullableGuid(requestData.ServiceProviderId),
                ServiceNo = requestData.ServiceNo,
                ActivityTick = requestData.ActivityTick,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
        }
    }
}
