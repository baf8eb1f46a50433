/*
 * Emergency power supply test records at locations/emergencypowersupplytest, a singular path
 * unlike the plural paths of the other location activities, with the location filter.
 */
using MILEZO.MOB.Api.Param;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Location.Activities.EmergencyPowerSupplyTests
{
    public class LocationEmergencyPowerSupplyTestApi : BaseResourcesApi<LocationEmergencyPowerSupplyTestResponseData, LocationEmergencyPowerSupplyTestRequestData, GetLocationObjsParam>
    {
        public override string ReqUri => "locations/emergencypowersupplytest";
        public LocationEmergencyPowerSupplyTestApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
        }
    }
}
