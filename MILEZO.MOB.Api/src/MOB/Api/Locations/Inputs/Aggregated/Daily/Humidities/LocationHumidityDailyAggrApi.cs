/*
 * Reads daily humidity aggregates per location: Get flattens GetFarmObjsParam with ToDict and
 * passes it, config and the token to ExecuteGetList typed to
 * LocationHumidityDailyAggrResponseData.
 */
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Api;
using MOB.Common.Http;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Humidities
{
    public class LocationHumidityDailyAggrApi : BaseMilezoApi
    {
        public override string ReqUri => $"locations/humidities/machine_aggregate/daily";
        public LocationHumidityDailyAggrApi(IHttpService httpService, IApiAuthService authService) :
            base(httpService, authService)
        {
            // Assigned here so the instance carries Version 2 before any Get call.
            Version = 2;
        }

        public Task<ApiEventArgs<Data.ResponseDataContainer<LocationHumidityDailyAggrResponseData>>> Get(
            Param.GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetList<LocationHumidityDailyAggrResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
