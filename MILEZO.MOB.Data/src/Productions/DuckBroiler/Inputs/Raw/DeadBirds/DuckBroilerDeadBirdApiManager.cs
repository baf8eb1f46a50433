/*
 * Pulls duck-broiler dead-bird records for one farm from the API under the resource id
 * "duck/deadbirds" and applies them to the local database. GetUpdatedData gives the base
 * GetUpdatedDataAction a farm-scoped parameter, the ToModel converter, a fetch delegate and a
 * write-back callback. The overrides route conversion through the request and response extension
 * methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using System.Collections.Generic;
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    public class DuckBroilerDeadBirdApiManager : BaseResourceApiManager<DuckBroilerDeadBird,
        DuckBroilerDeadBirdResponseData, DuckBroilerDeadBirdRequestData, DailyInputGetObjsParam>,
        IFarmSyncApiManager
    {
        public DuckBroilerDeadBirdApiManager(DuckBroilerDeadBirdApi api, DuckBroilerDeadBirdManager modelManager,
            IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/deadbirds")
        {
        }

        // 指定FarmId取得資料
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query parameter carries only FarmId.
            var farmParam = new DailyInputGetObjsParam { FarmId = farmId };

            // Arguments are positional. The callback removes deleted models first and then writes
            // updated ones through the same writable unit of work, and it does not use apiResult.
            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                farmParam,
                ToModel,
                (HttpConfig config, DailyInputGetObjsParam param) =>
                {
                    // Captures ct from the outer call, so the fetch made through this delegate
                    // gets the caller's cancellation token.
                    return mApi.Get(param, config, ct);
                },
                null,
                (
                    List<DuckBroilerDeadBird> deletedModels,
                    List<DuckBroilerDeadBird> updatedModels,
                    DatabaseUnitOfWork writableDb,
                    ApiEventArgs<ResponseDataContainer<DuckBroilerDeadBirdResponseData>> apiResult
                    ) =>
                    {
                        // 刪除資料處理
                        mModelManager.DeleteLocalData(writableDb, deletedModels);

                        // 寫入本地資料
                        mModelManager.UpdateLocalData(writableDb, updatedModels);
                    });
        }

        /// <summary>
        /// The converted model already has its per-reason fields and InputByReason set from the
        /// response items.
        /// </summary>
        protected override DuckBroilerDeadBird ToModel(DuckBroilerDeadBirdResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override DuckBroilerDeadBirdRequestData ToApiModel(DuckBroilerDeadBird model)
        {
            return model.ToApiModel();
        }

    }
}
