/*
 * Ties the shared resource client to pesticides by fixing its response, request and parameter
 * types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Pesticides
{
    public class PesticideApi : BaseResourcesApi<PesticideResponseData, PesticideRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/pesticides";

        /// <summary>
        /// Ctor.
        /// </summary>
        public PesticideApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
