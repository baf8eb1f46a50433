/*
 * Specializes BaseResourcesApi for feed consumption daily inputs under broiler/feedconsumptions,
 * with DailyInputGetObjsParam as the query type.
 */
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.FeedConsumption;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public class ChickenBroilerFeedConsumptionApi : BaseResourcesApi<ChickenBroilerFeedConsumptionResponseData, ChickenBroilerFeedConsumptionRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri
        {
            get
            {
                return "broiler/feedconsumptions";
            }
        }

        public ChickenBroilerFeedConsumptionApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Sets Version to 2, in line with the V2 FeedConsumption namespace that its DTO
            // interfaces come from.
            Version = 2;
        }
    }
}
