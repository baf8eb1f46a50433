/*
 * Ties raw temperature readings to BaseResourcesApi with DailyInputGetObjsParam as the query type,
 * mirroring the humidity client, and sets Version 2 in the constructor.
 */
using MILEZO.MOB.Api.Productions;
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Api;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures
{
    public class LocationTemperatureApi : BaseResourcesApi<
        LocationTemperatureResponseData,
        LocationTemperatureRequestData,
        DailyInputGetObjsParam
        >
    {
        public override string ReqUri => "locations/temperatures";

        public LocationTemperatureApi(IHttpService httpService, IApiAuthService authService) : base(httpService, authService)
        {
            // Set before any call on this instance can be made.
            Version = 2;
        }
    }
}
