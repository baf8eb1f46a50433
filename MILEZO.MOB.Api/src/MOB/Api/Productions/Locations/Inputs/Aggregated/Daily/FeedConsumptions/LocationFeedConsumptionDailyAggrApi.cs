/*
 * Reads daily feed-consumption aggregates per location: Get flattens GetFarmObjsParam with ToDict
 * and forwards it, config and the token to ExecuteGetList typed to
 * LocationFeedConsumptionDailyAggrResponseData.
 */
using MILEZO.Shared.Plugins.Main.Location.V1;
using MOB.Common.Api;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.FeedConsumptions
{
    public class LocationFeedConsumptionDailyAggrApi : BaseMilezoApi
    {
        public override string ReqUri => $"locations/feedconsumptions/machine_aggregate/daily";
        /// <summary>
        /// Unlike the water, weight and other daily aggregate clients, this constructor assigns no
        /// Version, and its DTO comes from the Location.V1 namespace.
        /// </summary>
        public LocationFeedConsumptionDailyAggrApi(IHttpService httpService, IApiAuthService authService) :
            base(httpService, authService)
        {
        }

        public Task<ApiEventArgs<Data.ResponseDataContainer<LocationFeedConsumptionDailyAggrResponseData>>> Get(
            Param.GetFarmObjsParam reqParam, HttpConfig config, CancellationToken ct)
        {
            return ExecuteGetList<LocationFeedConsumptionDailyAggrResponseData>(reqParam.ToDict(), config, ct);
        }
    }
}
