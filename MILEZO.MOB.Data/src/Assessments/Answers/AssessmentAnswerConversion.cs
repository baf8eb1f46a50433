/*
 * Maps answer records between the API's Guid-typed response and request shapes and the local
 * model, which keeps ids as strings. ToModel fills the common fields through the parsing helper
 * and then turns each Guid into a string. ToApiModel does the reverse and also carries the created
 * and modified times.
 */
using MILEZO.MOB.Api.Assessment.AssessmentAnswers;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Assessments.Answers
{
    public static class AssessmentAnswerResponseDataExtensions
    {
        public static AssessmentAnswer ToModel(this AssessmentAnswerResponseData responseData)
        {
            AssessmentAnswer model = new AssessmentAnswer();
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // These ids are assigned after ParseCommonApiModel, so they override anything it set
            // on the same fields.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.AssessmentId = responseData.AssessmentId.ToString();
            model.GroupId = responseData.AnswerGroupId.ToString();
            model.QuestionId = responseData.QuestionId.ToString();
            // The API's SelectionValue becomes QuestionSelectionIndex unchanged, null included.
            model.QuestionSelectionIndex = responseData.SelectionValue;
            model.Notes = responseData.Notes;
            return model;
        }
    }
    
    public static class AssessmentAnswerRequestDataExtensions
    {
        public static AssessmentAnswerRequestData ToApiModel(this AssessmentAnswer requestData)
        {
            // Id goes through Guid.Parse, so a null or malformed Id throws here. The other ids go
            // through StringToNullableGuid instead.
            AssessmentAnswerRequestData apiModel = new AssessmentAnswerRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                AssessmentId = DataParsingHelper.StringToNullableGuid(requestData.AssessmentId),
                AnswerGroupId = DataParsingHelper.StringToNullableGuid(requestData.GroupId),
                QuestionId = DataParsingHelper.StringToNullableGuid(requestData.QuestionId),
                SelectionValue = requestData.QuestionSelectionIndex,
                Notes = requestData.Notes,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };

            return apiModel;
        }
    }
}
