/*
 * Ties raw humidity readings to BaseResourcesApi, querying by DailyInputGetObjsParam from the
 * Productions namespace, and sets Version 2 in the constructor.
 */
using MILEZO.MOB.Api.Productions;
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities
{
    public class LocationHumidityApi : BaseResourcesApi<
        LocationHumidityResponseData,
        LocationHumidityRequestData,
        DailyInputGetObjsParam
        >
    {
        public override string ReqUri => "locations/humidities";

        public LocationHumidityApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Set before any call on this instance can be made.
            Version = 2;
        }
    }
}
