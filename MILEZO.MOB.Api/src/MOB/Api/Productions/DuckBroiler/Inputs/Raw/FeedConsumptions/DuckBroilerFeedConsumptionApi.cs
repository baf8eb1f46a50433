/*
 * Binds the duck feed-consumption resource to the generic client. It uses the daily-input query
 * parameter and request type, and the response type is named alongside.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{
    public class DuckBroilerFeedConsumptionApi : BaseResourcesApi<
        DuckBroilerFeedConsumptionResponseData,
        DuckBroilerFeedConsumptionRequestData,
        DailyInputGetObjsParam>
    {
        public override string ReqUri => "duck/feedconsumptions";

        public DuckBroilerFeedConsumptionApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            // Version 2 matches the V2 feed-consumption interface that the request type
            // implements.
            Version = 2;
        }
    }
}
