/*
 * Turns a local hardware issue into the API request object. String identifiers are parsed into
 * Guids, while the tick, description and timestamps are copied unchanged.
 */
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues
{
    public static class FarmHardwareIssueRequestDataExtensions
    {
        public static FarmHardwareIssueRequestData ToApiModel(this FarmHardwareIssue requestData)
        {
            // Guid.Parse throws if Id is null or not a valid Guid. FarmId instead goes through the
            // helper that yields a nullable Guid.
            var model = new FarmHardwareIssueRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                ActivityTick = requestData.ActivityTick,
                Description = requestData.Description,
            };

            // Set after the initializer, from the created and modified times on the base model.
            model.Ctime = requestData.CreatedTime;
            model.Mtime = requestData.ModifiedTime;

            return model;
        }
    }
}
