/*
 * Pulls a farm's daily water consumption aggregates from the server. GetUpdatedData builds the
 * farm request, then hands the resource id, the request, the converter and the API call to the
 * base GetUpdatedDataAction. The base supplies the call object and turns each response item into a
 * local model through ToModel.
 */
using MOB.Common.DB;

using MILEZO.MOB.Api.Param;

using System.Threading;
using System.Threading.Tasks;

using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;

using MILEZO.MOB.Api.Data;

using MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.WaterConsumptions;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions
{
    public class LocationWaterConsumptionDailyAggrApiManager : BaseCommonApiManager<LocationWaterConsumptionDailyAggr, LocationWaterConsumptionDailyAggrResponseData>,
                                                     IFarmSyncApiManager
    {
        private readonly LocationWaterConsumptionDailyAggrApi mApi;
        private readonly LocationWaterConsumptionDailyAggrManager mModelManager;

        public string ResourceId { get; }

        public LocationWaterConsumptionDailyAggrApiManager(
            LocationWaterConsumptionDailyAggrApi api,
            LocationWaterConsumptionDailyAggrManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            // Resource path that the base sync action works with for this data.
            ResourceId = "locations/waterconsumptions/machine_aggregate/daily";

            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var requestParam = new GetFarmObjsParam
            {
                FarmId = farmId,
            };

            // The base passes call and param back into this lambda, and ct is captured here, so
            // cancelling GetUpdatedData also reaches the API request.
            return GetUpdatedDataAction<GetFarmObjsParam>(ResourceId, farmId, requestParam, ToModel,
                                                        (call, param) => mApi.Get(param, call, ct));
        }

        protected LocationWaterConsumptionDailyAggr ToModel(LocationWaterConsumptionDailyAggrResponseData responseData)
        {
            // The field mapping is done by the ToModel extension on the response type.
            return responseData.ToModel();
        }
    }
}
