/*
 * Turns a local silo disinfection into the API request shape. The Id must hold a parseable GUID,
 * because Guid.Parse throws otherwise. The silo, disinfectant and service provider ids go through
 * a helper into nullable GUIDs. CreatedTime and ModifiedTime map onto Ctime and Mtime, and the
 * remaining fields are copied as they are.
 */
using MILEZO.MOB.Api.Silo.Activities.Disinfections;
using Api = MILEZO.MOB.Api.Silo.Activities.Disinfections;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Silos.Activities.Disinfections
{
    public static class SiloDisinfectionRequestDataExtensions
    {
        public static SiloDisinfectionRequestData ToApiModel(this SiloDisinfection requestData)
        {
            var rtn = new SiloDisinfectionRequestData
            {
                Id = System.Guid.Parse(requestData.Id),
				SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
				DisinfectantId = DataParsingHelper.StringToNullableGuid(requestData.DisinfectantId),
				Description = requestData.Description,
				Dosage = requestData.Dosage,
				Method = requestData.Method,
				ServiceProviderId = DataParsingHelper.StringToNullableGuid(requestData.ServiceProviderId),
				ServiceNo = requestData.ServiceNo,
				ActivityTick = requestData.ActivityTick,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };

            return rtn;
        }
    }
}
