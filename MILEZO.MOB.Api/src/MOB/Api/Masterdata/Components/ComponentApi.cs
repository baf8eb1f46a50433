using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Masterdata.Components
{
    /// <summary>
    /// Feed component resource; just the types and resource path, with all behaviour inherited from
    /// BaseResourcesApi.
    /// </summary>
    public class ComponentApi : BaseResourcesApi<ComponentResponseData, ComponentRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "masterdata/components";

        /// <summary>
        /// Ctor.
        /// </summary>
        public ComponentApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService) { }
    }
}
