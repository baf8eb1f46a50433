/*
 * Pulls a farm's daily weight aggregates from the server and converts each response item into a
 * LocationWeightDailyAggr. GetUpdatedData hands the resource id, the farm request, the converter
 * and the API call to the base GetUpdatedDataAction. The extension class below performs the
 * field-by-field mapping.
 */
using MOB.Common.DB;

using MILEZO.MOB.Api.Param;

using System.Threading;
using System.Threading.Tasks;

using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;

using MILEZO.MOB.Api.Data;

using MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.Weights;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights
{
    public class LocationWeightDailyAggrApiManager : BaseCommonApiManager<LocationWeightDailyAggr, LocationWeightDailyAggrResponseData>,
                                                     IFarmSyncApiManager
    {
        private readonly LocationWeightDailyAggrApi mApi;
        private readonly LocationWeightDailyAggrManager mModelManager;

        public string ResourceId { get; }

        public LocationWeightDailyAggrApiManager(
            LocationWeightDailyAggrApi api,
            LocationWeightDailyAggrManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(dbService, appSettings, dataChangedNotifier)
        {
            // Same path string as the ResourceType set by LocationWeightDailyAggrManager.
            ResourceId = "locations/weights/machine_aggregate/daily";

            mApi = api;
            mModelManager = modelManager;
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var requestParam = new GetFarmObjsParam
            {
                FarmId = farmId,
            };

            // ct is captured by the lambda, so cancelling the sync also cancels the API request
            // that the base triggers.
            return GetUpdatedDataAction<GetFarmObjsParam>(ResourceId, farmId, requestParam, ToModel,
                                                        (call, param) => mApi.Get(param, call, ct));
        }

        protected LocationWeightDailyAggr ToModel(LocationWeightDailyAggrResponseData responseData)
        {
            return responseData.ToModel();
        }
    }

    public static class LocationWeightDailyAggrResponseDataExtensions
    {
        public static LocationWeightDailyAggr ToModel(this LocationWeightDailyAggrResponseData responseData)
        {
            var model = new LocationWeightDailyAggr();

            // The shared fields are filled first, so the explicit Id and FarmId assignments below
            // take precedence over anything the helper set for them.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id;
            // Ids are stored locally as strings, which is the form that GetDataQueryBySelectedFarm
            // and the location queries compare against.
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.Avg = responseData.Avg;
            model.FromTick = responseData.FromTick;
            model.ToTick = responseData.ToTick;
            model.ItemCount = responseData.ItemCount;

            return model;
        }
    }
}
