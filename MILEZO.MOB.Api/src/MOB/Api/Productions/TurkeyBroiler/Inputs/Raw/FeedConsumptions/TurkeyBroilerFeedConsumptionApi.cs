/*
 * Binds turkey feed consumption records to the path turkey/feedconsumptions with
 * DailyInputGetObjsParam filters; the constructor sets Version to 2 after the base constructor has
 * run, matching the V2 contracts the data types implement.
 */
using System;
using MOB.Common.Http;
using MOB.Common.Api;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
    public class TurkeyBroilerFeedConsumptionApi : BaseResourcesApi<TurkeyBroilerFeedConsumptionResponseData, TurkeyBroilerFeedConsumptionRequestData, DailyInputGetObjsParam>
    {
        public override string ReqUri => "turkey/feedconsumptions";

        public TurkeyBroilerFeedConsumptionApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
            this.Version = 2;
        }
    }
}
