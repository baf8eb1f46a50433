/*
 * Provides silo CRUD on the "silos" route, with list queries scoped by the farm filter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Silo.Silos
{
    public class SiloApi : BaseResourcesApi<SiloResponseData, SiloRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "silos";

        public SiloApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
