/*
 * Reads daily water-consumption aggregates per location: Get flattens GetFarmObjsParam with ToDict
 * and forwards it, config and the token to ExecuteGetList typed to
 * LocationWaterConsumptionDailyAggrResponseData.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.Shared.Plugins.Main.Location.V2;
using MOB.Common.Api;
using MOB.Common.Http;

namespace MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.WaterConsumptions
{
    public class LocationWaterConsumptionDailyAggrApi : BaseMilezoApi
    {
        public override string ReqUri => $"locations/waterconsumptions/machine_aggregate/daily";
        public LocationWaterConsumptionDailyAggrApi(IHttpService httpService, IApiAuthService authService) :
            base(httpService, authService)
        {
            // Set in the constructor, so Version 2 is in place before any Get; the
            // feed-consumption client, which shares this URL pattern, assigns none.
            Version = 2;
        }

        public Task<ApiEventArgs<Data.ResponseDataContainer<LocationWaterConsumptionDailyAggrResponseData>>> Get(
            Param.GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetList<LocationWaterConsumptionDailyAggrResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
