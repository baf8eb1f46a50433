/*
 * Turns a local AnswerGroup into the request object for the answer groups API.
 */
using System;
using MILEZO.MOB.Api.Assessment.AnswerGroups;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Assessments.AnswerGroups {
    public static class AnswerGroupRequestDataExtensions {
        public static AnswerGroupRequestData ToApiModel(this AnswerGroup requestData) {
            var retVal = new AnswerGroupRequestData {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                AssessmentId = DataParsingHelper.StringToNullableGuid(requestData.AssessmentId),
                AnimalWeight = requestData.AnimalWeight
            };
            // The created and modified times are set after the initializer and are copied as they
            // are, so the server gets the device's own timestamps.
            retVal.Ctime = requestData.CreatedTime;
            retVal.Mtime = requestData.ModifiedTime;

            return retVal;
        }
    }
}
