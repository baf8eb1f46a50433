/*
 * Ties the shared resource client to veterinarians by fixing its response, request and parameter
 * types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Veterinarians
{
    public class VeterinarianApi : BaseResourcesApi<VeterinarianResponseData, VeterinarianRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/veterinarians";

        /// <summary>
        /// Ctor.
        /// </summary>
        public VeterinarianApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
