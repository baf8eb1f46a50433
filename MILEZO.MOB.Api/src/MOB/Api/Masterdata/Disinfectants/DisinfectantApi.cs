using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Disinfectants
{
    /// <summary>
    /// Disinfectant resource; just the types and resource path, with all behaviour inherited from
    /// BaseResourcesApi.
    /// </summary>
    public class DisinfectantApi : BaseResourcesApi<DisinfectantResponseData, DisinfectantRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/disinfectants";

        /// <summary>
        /// Ctor.
        /// </summary>
        public DisinfectantApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
