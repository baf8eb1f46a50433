/*
 * Gives the shared resource client the "assessments/answers" path, so individual answers use the
 * inherited farm-scoped request logic.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Assessment.AssessmentAnswers
{
	public class AssessmentAnswerApi : BaseResourcesApi<AssessmentAnswerResponseData, AssessmentAnswerRequestData, GetFarmObjsParam>
	{
		public override string ReqUri => "assessments/answers";

		public AssessmentAnswerApi(IHttpService httpService, IApiAuthService authService)
		  : base(httpService, authService)
		{
			// Version 2 matches the V2 answer contract that both data types for this resource
			// implement.
			this.Version = 2;
		}
	}
}
