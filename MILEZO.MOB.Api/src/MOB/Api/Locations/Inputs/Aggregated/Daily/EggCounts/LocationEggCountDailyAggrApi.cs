/*
 * Reads daily egg-count aggregates per location with a single Get that flattens GetFarmObjsParam
 * with ToDict and forwards it, with config and the token, to ExecuteGetList.
 */
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Api;
using MOB.Common.Http;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.EggCounts
{
    public class LocationEggCountDailyAggrApi : BaseMilezoApi
    {
        public override string ReqUri => $"locations/eggcounts/machine_aggregate/daily";
        public LocationEggCountDailyAggrApi(IHttpService httpService, IApiAuthService authService) :
            base(httpService, authService)
        {
            // Set in the constructor so every call through this instance sees Version 2; the
            // feed-consumption aggregate client does not assign Version at all.
            Version = 2;
        }

        public Task<ApiEventArgs<Data.ResponseDataContainer<LocationEggCountDailyAggrResponseData>>> Get(
            Param.GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetList<LocationEggCountDailyAggrResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
