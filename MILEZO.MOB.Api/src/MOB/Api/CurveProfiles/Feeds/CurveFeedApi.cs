/*
 * Gives the shared resource client the "curveprofiles/feeds" path, so feed definitions use the
 * inherited farm-scoped request logic.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.CurveProfiles.Feeds
{
	public class CurveFeedApi : BaseResourcesApi<CurveFeedResponseData, CurveFeedRequestData, GetFarmObjsParam>
	{
		public override string ReqUri => "curveprofiles/feeds";

		public CurveFeedApi(IHttpService httpService, IApiAuthService authService)
		  : base(httpService, authService)
		{
			this.Version = 2;
		}
	}
}
