/*
 * Fetches a farm's aggregated egg-count records through the common API manager base. Its resource
 * id, "locations/eggcounts/machine_aggregate/daily", is the same string as the ResourceType set in
 * LocationEggCountDailyAggrManager. GetUpdatedData passes only the converter and a fetch delegate,
 * with no write callback, so nothing in this class writes to the database itself.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.Http;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts
{
    public class LocationEggCountDailyAggrApiManager : BaseCommonApiManager<LocationEggCountDailyAggr,
        LocationEggCountDailyAggrResponseData>, IFarmSyncApiManager
    {
        public string ResourceId { get; }

        private readonly LocationEggCountDailyAggrApi mApi;
        private readonly LocationEggCountDailyAggrManager mModelManager;

        public LocationEggCountDailyAggrApiManager(LocationEggCountDailyAggrApi api, LocationEggCountDailyAggrManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
        {
            ResourceId = "locations/eggcounts/machine_aggregate/daily";
            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetFarmObjsParam() { FarmId = farmId };

            // GetFarmObjsParam carries only FarmId. The token ct is captured by the fetch lambda,
            // and the base supplies the request config.
            return GetUpdatedDataAction(ResourceId, farmId, param,
                ToModel,
                (config, param1) => mApi.Get(param1, config, ct)
            );
        }

        protected LocationEggCountDailyAggr ToModel(LocationEggCountDailyAggrResponseData responseData) => responseData.ToModel();
    }
}
