/*
 * Provides CRUD for silo-to-location links on "silolocations", with list queries scoped by the
 * farm filter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Silo.SiloLocations
{
    public class SiloLocationApi : BaseResourcesApi<SiloLocationResponseData, SiloLocationRequestData, GetFarmObjsParam>
    {
        public override string ReqUri => "silolocations";

        public SiloLocationApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
