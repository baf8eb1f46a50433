/*
 * Reads daily temperature aggregates per location; Get flattens GetFarmObjsParam with ToDict and
 * forwards it with config and the token to ExecuteGetList for
 * LocationTemperatureDailyAggrResponseData.
 */
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Api;
using MOB.Common.Http;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Temperatures
{
    public class LocationTemperatureDailyAggrApi : BaseMilezoApi
    {
        public override string ReqUri => $"locations/temperatures/machine_aggregate/daily";
        public LocationTemperatureDailyAggrApi(IHttpService httpService, IApiAuthService authService) :
            base(httpService, authService)
        {
            // Assigned here so the instance carries Version 2 before any Get call.
            Version = 2;
        }

        public Task<ApiEventArgs<Data.ResponseDataContainer<LocationTemperatureDailyAggrResponseData>>> Get(
            Param.GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetList<LocationTemperatureDailyAggrResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
