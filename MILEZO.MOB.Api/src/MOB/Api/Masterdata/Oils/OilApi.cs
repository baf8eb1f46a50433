using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Oils
{
    /// <summary>
    /// Oil resource; just the types and resource path, with all behaviour inherited from
    /// BaseResourcesApi.
    /// </summary>
    public class OilApi : BaseResourcesApi<OilResponseData, OilRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/oils";

        /// <summary>
        /// Ctor.
        /// </summary>
        public OilApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
