/*
 * Location drinking-system cleaning records at locations/cleaningdrinkingsystems, using the
 * resource base with the location filter, which can narrow by farm, location and obsolete flag.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems
{
    public class LocationCleaningDrinkingSystemApi : BaseResourcesApi<LocationCleaningDrinkingSystemResponseData, LocationCleaningDrinkingSystemRequestData, GetLocationObjsParam>
    {
        public override string ReqUri => "locations/cleaningdrinkingsystems";
        public LocationCleaningDrinkingSystemApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }

    }
}
