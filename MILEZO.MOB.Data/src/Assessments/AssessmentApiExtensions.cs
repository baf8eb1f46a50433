/*
 * Converts assessments between the server's response and request data and the local Assessment
 * model. ToModel builds a fresh model, fills the shared fields through DataParsingHelper, then
 * stores the Guid ids as strings and copies the remaining fields. ToApiModel goes the other way
 * and parses the string ids back into Guids for upload.
 */
using System;
using MILEZO.MOB.Api.Assessment.Assessments;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Assessments
{
    public static class AssessmentResponseDataExtensions
    {
        public static Assessment ToModel(this AssessmentResponseData responseData)
        {
            var assessment = new Assessment();
            // Shared fields are filled first. Id, FarmId and the other ids are then set explicitly
            // from the response's Guids in string form.
            DataParsingHelper.ParseCommonApiModel(assessment, responseData);

            assessment.Id = responseData.Id.ToString();
            assessment.FarmId = responseData.FarmId.ToString();
            assessment.LocationId = responseData.LocationId.ToString();
            assessment.QuestionGroupId = responseData.QuestionGroupId.ToString();

            assessment.Name = responseData.Name;
            assessment.SampleCount = responseData.SampleCount;
            // The Gender enum is stored in the local table as its integer value. ToApiModel casts
            // it back to the nullable enum, and null stays null.
            assessment.Gender = (int)responseData.Gender;
            assessment.HatchTick = responseData.HatchTick;
            assessment.Option = responseData.Option;
            assessment.ActivityTick = responseData.ActivityTick;
            assessment.Comment = responseData.Comment;

            return assessment;
        }
    }

    public static class AssessmentRequestDataExtensions
    {
        public static AssessmentRequestData ToApiModel(this Assessment requestData)
        {
            // Id must be a valid Guid string, or Guid.Parse throws. LocationId and QuestionGroupId
            // go through the nullable helper instead. FarmId is not sent, and Ctime/Mtime come
            // from the model's CreatedTime and ModifiedTime.
            return new AssessmentRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                QuestionGroupId = DataParsingHelper.StringToNullableGuid(requestData.QuestionGroupId),
                Name = requestData.Name,
                SampleCount = requestData.SampleCount,
                Gender = requestData.Gender == null ? null : (Shared.Core.Enums.Gender?)requestData.Gender,
                HatchTick = requestData.HatchTick,
                Option = requestData.Option,
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
        }
    }
}
