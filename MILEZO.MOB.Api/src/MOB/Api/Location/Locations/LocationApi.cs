/*
 * Ties location records to BaseResourcesApi with their response and request DTOs, querying by
 * GetFarmObjsParam rather than the location-level parameter the pest-control client uses.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Location.Locations
{
    public class LocationApi : BaseResourcesApi<
        LocationResponseData,
        LocationRequestData,
        GetFarmObjsParam
        >
    {
        public override string ReqUri => "locations";

        public LocationApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
