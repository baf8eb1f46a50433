/*
 * Gives the shared resource client the "assessments" path, so assessment requests use the
 * inherited farm-scoped request logic.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Assessment.Assessments
{
	public class AssessmentApi : BaseResourcesApi<AssessmentResponseData, AssessmentRequestData, GetFarmObjsParam>
	{
		public override string ReqUri => "assessments";

		public AssessmentApi(IHttpService httpService, IApiAuthService authService)
		  : base(httpService, authService)
		{
			// Version 4 matches the V4 contract that the assessment request and response types
			// implement.
			this.Version = 4;
		}
	}
}
