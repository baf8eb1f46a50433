/*
 * Gives the shared resource client the "batchreminders" path, so reminder requests use the
 * inherited farm-scoped request logic.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.BatchReminders
{
	public class BatchReminderApi : BaseResourcesApi<BatchReminderResponseData, BatchReminderRequestData, GetFarmObjsParam>
	{
		public override string ReqUri => "batchreminders";

		public BatchReminderApi(IHttpService httpService, IApiAuthService authService)
		  : base(httpService, authService)
		{
		}
	}
}
