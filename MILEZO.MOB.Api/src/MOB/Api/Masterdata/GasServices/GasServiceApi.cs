using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.GasServices
{
    /// <summary>
    /// Gas service resource; just the types and resource path, with all behaviour inherited from
    /// BaseResourcesApi.
    /// </summary>
    public class GasServiceApi : BaseResourcesApi<GasServiceResponseData, GasServiceRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/gasservices";

        /// <summary>
        /// Ctor.
        /// </summary>
        public GasServiceApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
