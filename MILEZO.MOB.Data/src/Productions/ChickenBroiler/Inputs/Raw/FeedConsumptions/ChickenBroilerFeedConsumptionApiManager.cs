/*
 * Synchronizes broiler feed consumption records between the server API and local storage,
 * following the same pattern as the dead-bird manager under the resource id
 * "broiler/feedconsumptions". GetUpdatedData builds a per-farm query and lets GetUpdatedDataAction
 * run the API call, which carries the cancellation token. It also supplies a callback that deletes
 * removed records before writing updated ones in one writable unit of work. ToModel and ToApiModel
 * delegate to the feed consumption extension methods.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public class ChickenBroilerFeedConsumptionApiManager : BaseResourceApiManager<
        ChickenBroilerFeedConsumption,
        ChickenBroilerFeedConsumptionResponseData,
        ChickenBroilerFeedConsumptionRequestData,
        DailyInputGetObjsParam>,
        IFarmSyncApiManager
    {
        public ChickenBroilerFeedConsumptionApiManager(
                ChickenBroilerFeedConsumptionApi api,
                ChickenBroilerFeedConsumptionManager modelManager,
                IDatabaseService dbService,
                ApplicationSettings appSettings,
                IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/feedconsumptions")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only FarmId is set on the query, so the filter covers one farm.
            var getObjsParam = new DailyInputGetObjsParam
            {
                FarmId = farmId
            };

            return GetUpdatedDataAction(ResourceId, farmId, getObjsParam,
                ToModel,
                (HttpConfig config, DailyInputGetObjsParam param) => mApi.Get(param, config, ct),
                null,
                (List<ChickenBroilerFeedConsumption> deletedModels, List<ChickenBroilerFeedConsumption> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<ChickenBroilerFeedConsumptionResponseData>> apiResult) =>
                {
                    // Deletes run first, then updates, both in the unit of work the base class
                    // supplies for writing.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override ChickenBroilerFeedConsumption ToModel(ChickenBroilerFeedConsumptionResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// Delegates to the extension method, which parses Id with Guid.Parse.
        /// </summary>
        protected override ChickenBroilerFeedConsumptionRequestData ToApiModel(ChickenBroilerFeedConsumption model)
        {
            return model.ToApiModel();
        }
    }
}
