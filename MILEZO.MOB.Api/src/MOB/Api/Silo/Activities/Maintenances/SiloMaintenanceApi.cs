/*
 * Provides silo maintenance CRUD on the "silos/maintenances" route, filtering list queries with
 * the silo activity parameters; every call comes from BaseResourcesApi.
 */
using MILEZO.MOB.Api.Silo.Activities;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Silo.Activities.Maintenances
{
    public class SiloMaintenanceApi : BaseResourcesApi<SiloMaintenanceResponseData,
        SiloMaintenanceRequestData, SiloActivityGetObjsParam>

    {
        public override string ReqUri => "silos/maintenances";

        public SiloMaintenanceApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
