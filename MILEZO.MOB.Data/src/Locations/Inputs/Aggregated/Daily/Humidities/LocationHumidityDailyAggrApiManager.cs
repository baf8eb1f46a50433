/*
 * Fetches a farm's daily humidity aggregates from the API and turns each response record into a
 * LocationHumidityDailyAggr. GetUpdatedData passes the base class's GetUpdatedDataAction the
 * resource id, a parameter scoped to the farm, the ToModel converter and a lambda that makes the
 * request. The base class, built with the database service, settings and change notifier, runs the
 * call.
 */
using MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities
{
    public class LocationHumidityDailyAggrApiManager : BaseCommonApiManager<LocationHumidityDailyAggr, LocationHumidityDailyAggrResponseData>, IFarmSyncApiManager
    {
        readonly LocationHumidityDailyAggrApi mApi;
        readonly LocationHumidityDailyAggrManager mModelManager;

        public string ResourceId { get; }

        public LocationHumidityDailyAggrApiManager(
            LocationHumidityDailyAggrApi api,
            LocationHumidityDailyAggrManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            // Same path string as the ResourceType set in LocationHumidityDailyAggrManager.
            ResourceId = "locations/humidities/machine_aggregate/daily";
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
                    // The lambda captures ct from the outer method, so the request can be
                    // cancelled even though the delegate only receives config and param.
                    return mApi.Get(param, config, ct);
                });
        }

        protected LocationHumidityDailyAggr ToModel(LocationHumidityDailyAggrResponseData responseData)
        {
            return responseData.ToModel();
        }
    }
}
