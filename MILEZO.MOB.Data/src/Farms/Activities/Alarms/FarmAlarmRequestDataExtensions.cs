/*
 * Maps a local FarmAlarm to the API request model, turning the string ids back into Guids and
 * copying the creation and modification ticks.
 */
using System;
using MILEZO.MOB.Api.Farm.Activities.Alarms;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Farms.Activities.Alarms
{
    public static class FarmAlarmRequestDataExtensions
    {
        public static FarmAlarmRequestData ToApiModel(this FarmAlarm requestData)
        {
            // Guid.Parse throws if Id is null or not a GUID string, so the model must hold a valid
            // Id before it is converted.
            var apiModel = new FarmAlarmRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                ActivityTick = requestData.ActivityTick,
                Description = requestData.Description
            };
            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;
            return apiModel;
        }
    }
}
