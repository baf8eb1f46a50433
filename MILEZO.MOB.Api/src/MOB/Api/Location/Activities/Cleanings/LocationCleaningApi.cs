/*
 * Location cleaning records at locations/cleanings; apart from path and data types it matches the
 * drinking-system cleaning API.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Location.Activities.Cleanings
{
    public class LocationCleaningApi : BaseResourcesApi<LocationCleaningResponseData, LocationCleaningRequestData, GetLocationObjsParam>
    {
        public override string ReqUri => "locations/cleanings";
        public LocationCleaningApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

    }
}
