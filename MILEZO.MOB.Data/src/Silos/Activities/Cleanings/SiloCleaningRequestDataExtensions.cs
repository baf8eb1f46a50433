/*
 * Converts a local silo cleaning record into the request object sent to the API. String ids become
 * Guids, the other fields are copied unchanged, and the creation and modification times are
 * attached last.
 */
using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using System;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings
{
    public static class SiloCleaningRequestDataExtensions
    {
        public static SiloCleaningRequestData ToApiModel(this SiloCleaning requestData)
        {

            // Id is parsed with new Guid, which throws on null or malformed text. The optional
            // reference ids instead go through StringToNullableGuid.
            var apiModel = new SiloCleaningRequestData()
            {
                Id = new Guid(requestData.Id),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                CleaningSubstanceId = DataParsingHelper.StringToNullableGuid(requestData.CleaningSubstanceId),
                Description = requestData.Description,
                Dosage = requestData.Dosage,
                Method = requestData.Method,
                ServiceProviderId = DataParsingHelper.StringToNullableGuid(requestData.ServiceProviderId),
                ServiceNo = requestData.ServiceNo,
                ActivityTick = requestData.ActivityTick,
            };

            // The timestamps come from the base model's CreatedTime and ModifiedTime fields and
            // are set after the initializer.
            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;
            return apiModel;
        }

    }
}
