/*
 * Synchronizes broiler dead-bird records between the server API and the local database on top of
 * BaseResourceApiManager, under the resource id "broiler/deadbirds". GetUpdatedData asks the API
 * for one farm's records. It hands the base class a callback that removes deleted records and
 * writes updated ones in the same writable unit of work. The two overrides convert between API
 * data and the local model through the ToModel and ToApiModel extension methods.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public class ChickenBroilerDeadBirdApiManager : BaseResourceApiManager<
        ChickenBroilerDeadBird,
        ChickenBroilerDeadBirdResponseData,
        ChickenBroilerDeadBirdRequestData,
        DailyInputGetObjsParam>,
        IFarmSyncApiManager
    {
        public ChickenBroilerDeadBirdApiManager(
                ChickenBroilerDeadBirdApi api,
                ChickenBroilerDeadBirdManager modelManager,
                IDatabaseService dbService,
                ApplicationSettings appSettings,
                IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/deadbirds")
        {
        }

        /// <summary>
        /// Builds a query for the given farm and lets GetUpdatedDataAction drive the fetch; the
        /// token is captured by the fetch delegate and passed into each API call it makes.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var getObjsParam = new DailyInputGetObjsParam
            {
                FarmId = farmId
            };

            return GetUpdatedDataAction(ResourceId, farmId, getObjsParam,
                ToModel,
                (HttpConfig config, DailyInputGetObjsParam param) => mApi.Get(param, config, ct),
                null,
                (List<ChickenBroilerDeadBird> deletedModels, List<ChickenBroilerDeadBird> updatedModels, DatabaseUnitOfWork writableDb, ApiEventArgs<ResponseDataContainer<ChickenBroilerDeadBirdResponseData>> apiResult) =>
                {
                    // Deletions are applied before updates, both inside the unit of work supplied
                    // by the base class.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override ChickenBroilerDeadBird ToModel(ChickenBroilerDeadBirdResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// The request's reason entries come from DeadReasonValueList, not from the per-reason
        /// fields directly.
        /// </summary>
        protected override ChickenBroilerDeadBirdRequestData ToApiModel(ChickenBroilerDeadBird model)
        {
            return model.ToApiModel();
        }
    }
}
