/*
 * Reads daily weight aggregates per location: Get flattens GetFarmObjsParam with ToDict and
 * forwards it, config and the token to ExecuteGetList typed to
 * LocationWeightDailyAggrResponseData.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.Weights
{
    public class LocationWeightDailyAggrApi : BaseMilezoApi
    {
        public override string ReqUri => $"locations/weights/machine_aggregate/daily";
        public LocationWeightDailyAggrApi(IHttpService httpService, IApiAuthService authService) :
            base(httpService, authService)
        {
            // Set in the constructor so Version 2 is in place before any Get call.
            Version = 2;
        }

        public Task<ApiEventArgs<Data.ResponseDataContainer<LocationWeightDailyAggrResponseData>>> Get(
            Param.GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetList<LocationWeightDailyAggrResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
