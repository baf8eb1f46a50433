/*
 * Gives the shared resource client the "alarms" path, so alarm requests use the inherited request
 * logic with farm-scoped query parameters.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Alarms
{
	public class AlarmApi : BaseResourcesApi<AlarmResponseData, AlarmRequestData, GetFarmObjsParam>
	{
		public override string ReqUri => "alarms";

		public AlarmApi(IHttpService httpService, IApiAuthService authService)
		  : base(httpService, authService)
		{
		}
	}
}
