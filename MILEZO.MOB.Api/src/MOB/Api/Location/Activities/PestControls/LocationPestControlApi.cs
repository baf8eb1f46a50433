/*
 * Ties pest-control records to BaseResourcesApi by naming their response and request DTOs and
 * GetLocationObjsParam as the query type; the class adds only its relative path.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Location.Activities.PestControls
{
    public class LocationPestControlApi : BaseResourcesApi<
        LocationPestControlResponseData,
        LocationPestControlRequestData,
        GetLocationObjsParam
        >
    {
        public override string ReqUri => "locations/pestcontrols";

        public LocationPestControlApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
