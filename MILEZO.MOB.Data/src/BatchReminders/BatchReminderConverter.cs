/*
 * Converts batch reminders between the API's request and response shapes and the local model. Ids
 * arrive as Guids and are stored as strings; on the way out they are parsed back, and LocationId
 * may be missing.
 */
using MILEZO.MOB.Api.BatchReminders;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.BatchReminders
{
    public static class BatchReminderResponseDataExtensions
    {
        public static BatchReminder ToModel(this BatchReminderResponseData responseData)
        {
            var model = new BatchReminder();
            // Copies the common API fields first; the explicit assignments below then set the
            // reminder's own fields.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.BatchDay = responseData.BatchDay;
            model.Description = responseData.Description;
            return model;
        }
    }
    public static class BatchReminderRequestDataExtensions
    {
        public static BatchReminderRequestData ToApiModel(this BatchReminder requestData)
        {
            var apiModel = new BatchReminderRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                BatchDay = requestData.BatchDay,
                Description = requestData.Description,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
            return apiModel;
        }
    }
}
