/*
 * Turns an answer group from the API into a local AnswerGroup model.
 */
using MILEZO.MOB.Api.Assessment.AnswerGroups;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Assessments.AnswerGroups {
    public static class AnswerGroupResponseDataExtensions {
        public static AnswerGroup ToModel(this AnswerGroupResponseData responseData) {
            AnswerGroup answer = new AnswerGroup();
            DataParsingHelper.ParseCommonApiModel(answer, responseData);

            answer.Id = responseData.Id.ToString();
            // FarmId and AssessmentId are converted with plain ToString, unlike the alarm
            // converter, which uses NullableGuidToString.
            answer.FarmId = responseData.FarmId.ToString();
            answer.AssessmentId = responseData.AssessmentId.ToString();
            answer.AnimalWeight = responseData.AnimalWeight;

            return answer;
        }
    }
}
