/*
 * Ties the shared resource client to vaccines by fixing its response, request and parameter types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Vaccines
{
    public class VaccineApi : BaseResourcesApi<VaccineResponseData, VaccineRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/vaccines";

        /// <summary>
        /// Ctor.
        /// </summary>
        public VaccineApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
