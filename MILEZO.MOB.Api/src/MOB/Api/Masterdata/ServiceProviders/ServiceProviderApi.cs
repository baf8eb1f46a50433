/*
 * Ties the shared resource client to service providers by fixing its response, request and
 * parameter types.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.ServiceProviders
{
    public class ServiceProviderApi : BaseResourcesApi<ServiceProviderResponseData, ServiceProviderRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Path for this resource, overriding the base member.
        /// </summary>
        public override string ReqUri => "masterdata/serviceproviders";

        /// <summary>
        /// Ctor.
        /// </summary>
        public ServiceProviderApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
