/*
 * Pulls a farm's daily temperature aggregates from the API and converts each response record to a
 * LocationTemperatureDailyAggr. GetUpdatedData delegates to the base GetUpdatedDataAction and
 * gives it the resource id, a parameter scoped to the farm, the ToModel converter and a lambda
 * that issues the request. The base class, constructed with the database service, settings and
 * change notifier, runs the call.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures
{
    public class LocationTemperatureDailyAggrApiManager : BaseCommonApiManager<LocationTemperatureDailyAggr, LocationTemperatureDailyAggrResponseData>, IFarmSyncApiManager
    {
        readonly LocationTemperatureDailyAggrApi mApi;
        readonly LocationTemperatureDailyAggrManager mModelManager;

        public string ResourceId { get; }

        public LocationTemperatureDailyAggrApiManager(
            LocationTemperatureDailyAggrApi api,
            LocationTemperatureDailyAggrManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            // Identical to the ResourceType of LocationTemperatureDailyAggrManager.
            ResourceId = "locations/temperatures/machine_aggregate/daily";
            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            return this.GetUpdatedDataAction(
                ResourceId,
                farmId,
                new GetFarmObjsParam { FarmId = farmId },
                ToModel,
                (config, param) =>
                {
                    // ct is captured from the outer method so the request can still be cancelled.
                    return mApi.Get(param, config, ct);
                });
        }

        protected LocationTemperatureDailyAggr ToModel(LocationTemperatureDailyAggrResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
}
