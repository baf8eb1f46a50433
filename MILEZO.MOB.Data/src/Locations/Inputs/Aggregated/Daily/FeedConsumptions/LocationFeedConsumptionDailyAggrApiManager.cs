/*
 * Fetches a farm's aggregated feed-consumption records through the common API manager base. Its
 * resource id, "locations/feedconsumptions/machine_aggregate/daily", is the same string as the
 * ResourceType set in LocationFeedConsumptionDailyAggrManager. GetUpdatedData passes only the
 * ToModel converter and a fetch delegate, with no write callback, so nothing in this class writes
 * to the database itself.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily;
using MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.Http;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions
{
    public class LocationFeedConsumptionDailyAggrApiManager : BaseCommonApiManager<LocationFeedConsumptionDailyAggr,
        LocationFeedConsumptionDailyAggrResponseData>, IFarmSyncApiManager
    {
        public string ResourceId { get; }

        private readonly LocationFeedConsumptionDailyAggrApi mApi;
        private readonly LocationFeedConsumptionDailyAggrManager mModelManager;

        public LocationFeedConsumptionDailyAggrApiManager(LocationFeedConsumptionDailyAggrApi api, LocationFeedConsumptionDailyAggrManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "locations/feedconsumptions/machine_aggregate/daily";
            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetFarmObjsParam() { FarmId = farmId };

            // GetFarmObjsParam carries only FarmId. The token ct is captured by the fetch lambda,
            // and the base supplies the request config when it invokes it.
            return GetUpdatedDataAction(ResourceId, farmId, param,
                ToModel,
                (config, param1) => mApi.Get(param1, config, ct)
            );
        }

        protected LocationFeedConsumptionDailyAggr ToModel(LocationFeedConsumptionDailyAggrResponseData responseData) => responseData.ToModel();
    }
}
