/*
 * Pulls duck-broiler feed-consumption records for one farm from the API under the resource id
 * "duck/feedconsumptions", the same string DuckBroilerFeedConsumptionManager uses as its
 * ResourceType. GetUpdatedData hands GetUpdatedDataAction a farm-scoped parameter, the ToModel
 * converter, a fetch delegate, and a callback that deletes and then updates local rows in one
 * writable unit of work. ToModel and ToApiModel only forward to the extension methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using System.Collections.Generic;
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{
    public class DuckBroilerFeedConsumptionApiManager : BaseResourceApiManager<DuckBroilerFeedConsumption,
        DuckBroilerFeedConsumptionResponseData, DuckBroilerFeedConsumptionRequestData, DailyInputGetObjsParam>,
        IFarmSyncApiManager
    {
        public DuckBroilerFeedConsumptionApiManager(DuckBroilerFeedConsumptionApi api, DuckBroilerFeedConsumptionManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/feedconsumptions")
        {
        }

        // 指定FarmId取得資料
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // This is the same parameter type the dead-bird manager uses; only FarmId is filled.
            var farmParam = new DailyInputGetObjsParam { FarmId = farmId };

            // The null sits between the fetch delegate and the write-back callback; apiResult is
            // handed to the callback but not read there.
            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                farmParam,
                ToModel,
                (HttpConfig config, DailyInputGetObjsParam param) =>
                {
                    // Passes the caller's cancellation token with each fetch.
                    return mApi.Get(param, config, ct);
                },
                null,
                (
                    List<DuckBroilerFeedConsumption> deletedModels,
                    List<DuckBroilerFeedConsumption> updatedModels,
                    DatabaseUnitOfWork writableDb,
                    ApiEventArgs<ResponseDataContainer<DuckBroilerFeedConsumptionResponseData>> apiResult
                    ) =>
                    {
                        // 刪除資料處理
                        mModelManager.DeleteLocalData(writableDb, deletedModels);

                        // 寫入本地資料
                        mModelManager.UpdateLocalData(writableDb, updatedModels);
                    });
        }

        /// <summary>
        /// SiloId is converted with NullableGuidToString and LocationId with plain ToString.
        /// </summary>
        protected override DuckBroilerFeedConsumption ToModel(DuckBroilerFeedConsumptionResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override DuckBroilerFeedConsumptionRequestData ToApiModel(DuckBroilerFeedConsumption model)
        {
            return model.ToApiModel();
        }

    }
}
