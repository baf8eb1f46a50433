/*
 * Maps a local cleaning substance to the request shape sent to the API, converting string ids to
 * GUIDs and copying the timestamps.
 */
using System;
using MILEZO.MOB.Api.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances
{
    public static class CleaningSubstanceRequestDataExtensions
    {
        public static CleaningSubstanceRequestData ToApiModel(this CleaningSubstance requestData)
        {
            // Guid.Parse throws if Id is null or not a GUID string, so the model must hold a valid
            // id before mapping.
            var api = new CleaningSubstanceRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                Description = requestData.Description
            };

            api.Ctime = requestData.CreatedTime;
            api.Mtime = requestData.ModifiedTime;

            return api;
        }
    }
}
