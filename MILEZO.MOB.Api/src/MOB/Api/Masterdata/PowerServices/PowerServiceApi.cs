/*
 * Ties the shared resource client to power services by fixing its response, request and parameter
 * types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.PowerServices
{
    public class PowerServiceApi : BaseResourcesApi<PowerServiceResponseData, PowerServiceRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/powerservices";

        /// <summary>
        /// Ctor.
        /// </summary>
        public PowerServiceApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
