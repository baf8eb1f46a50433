using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.InternetServices
{
    /// <summary>
    /// Internet service resource; just the types and resource path, with all behaviour inherited
    /// from BaseResourcesApi.
    /// </summary>
    public class InternetServiceApi : BaseResourcesApi<InternetServiceResponseData, InternetServiceRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/internetservices";

        /// <summary>
        /// Ctor.
        /// </summary>
        public InternetServiceApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
