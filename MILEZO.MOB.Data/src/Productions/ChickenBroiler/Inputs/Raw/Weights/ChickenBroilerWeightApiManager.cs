/*
 * Links the broiler weight API client to the local weight store for farm sync. GetUpdatedData
 * gives the base routine a farm query, a cancellable fetch delegate, the ToModel converter and a
 * write-back callback. The callback deletes and then updates the local records through
 * ChickenBroilerWeightManager. ToApiModel does the outgoing conversion. Both directions rely on
 * the weight request and response extension methods.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    public class ChickenBroilerWeightApiManager : BaseResourceApiManager<ChickenBroilerWeight, ChickenBroilerWeightResponseData, ChickenBroilerWeightRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// The resource string given to the base, "broiler/weights", is the same one
        /// ChickenBroilerWeightManager stores in ResourceType.
        /// </summary>
        public ChickenBroilerWeightApiManager(
            ChickenBroilerWeightApi api,
            ChickenBroilerWeightManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier
        ) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/weights")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // The query carries only the farm id; its other fields stay at their defaults.
            var param = new DailyInputGetObjsParam()
            {
                FarmId = farmId,
            };

            // ct is captured by the fetch lambda, so cancelling it reaches the API call the base
            // routine makes with its config and query.
            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                param,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deleted models are removed before updated ones are written, and both go
                    // through the one writable database the base routine provides.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
                );
        }

        #region Overrides of BaseApiManager<ChickenBroilerWeight,ChickenBroilerWeightResponseData,ChickenBroilerWeightRequestData>

        protected override ChickenBroilerWeight ToModel(ChickenBroilerWeightResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ChickenBroilerWeightRequestData ToApiModel(ChickenBroilerWeight model)
        {
            return model.ToApiModel();
        }
        #endregion
    }
}
