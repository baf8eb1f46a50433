/*
 * Gives the shared resource client the "assessments/answergroups" path, so answer group requests
 * use the inherited request logic with farm-scoped query parameters.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Assessment.AnswerGroups
{
	public class AnswerGroupApi : BaseResourcesApi<AnswerGroupResponseData, AnswerGroupRequestData, GetFarmObjsParam>
	{
		public override string ReqUri => "assessments/answergroups";

		public AnswerGroupApi(IHttpService httpService, IApiAuthService authService)
		  : base(httpService, authService)
		{
		}
	}
}
