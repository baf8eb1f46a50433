using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo.V1;


using MILEZO.VELSANIA.Api.Data;
using MILEZO.VELSANIA.Api.Slaughter.Shipments;


using VELSANIA.Common.Api;                                   // IApiAuthService
using VELSANIA.Common.Http;                                  // IHttpService, HttpQueryParamAttribute
using VELSANIA.Common.Utils;



namespace MILEZO.VELSANIA.Api.Silo.Activities.FeedDeliveries
{
    /// <summary>
    /// Version is not set here, so this endpoint uses the base default. The model types come from
    /// the Silo.V1 namespace.
    /// </summary>
    public class SiloFeedDeliveryApi : BaseResourcesApi<SiloFeedDeliveryResponseData, SiloFeedDeliveryRequestData, SiloActivityGetObjsParam>
    {
        public override string ReqUri { get { return "silos/feeddeliveries"; } }

        public SiloFeedDeliveryApi(IHttpService httpService, IApiAuthService authService)
            : base(httpService, authService)
        {
        }
    }
}
