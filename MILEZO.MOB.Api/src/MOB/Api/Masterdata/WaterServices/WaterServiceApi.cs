/*
 * Ties the shared resource client to water services by fixing its response, request and parameter
 * types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.WaterServices
{
    public class WaterServiceApi : BaseResourcesApi<WaterServiceResponseData, WaterServiceRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/waterservices";

        /// <summary>
        /// Ctor.
        /// </summary>
        public WaterServiceApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
