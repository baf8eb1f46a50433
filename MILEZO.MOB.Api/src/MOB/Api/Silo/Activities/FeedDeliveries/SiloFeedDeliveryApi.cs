/*
 * Binds the silos/feeddeliveries path to BaseResourcesApi with the feed delivery data types and
 * SiloActivityGetObjsParam for queries. The constructor sets nothing beyond the base, so Version
 * keeps the base value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;


using MILEZO.MOB.Api.Data;


using MOB.Common.Api;                                   // IApiAuthService
using MOB.Common.Http;                                  // IHttpService, HttpQueryParamAttribute



namespace MILEZO.MOB.Api.Silo.Activities.FeedDeliveries
{
    public class SiloFeedDeliveryApi : BaseResourcesApi<SiloFeedDeliveryResponseData, SiloFeedDeliveryRequestData, SiloActivityGetObjsParam>
    {
        public override string ReqUri { get { return "silos/feeddeliveries"; } }

        public SiloFeedDeliveryApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
