/*
 * Syncs dead-bird records for one farm between the API and the local database by passing delegates
 * to the GetUpdatedDataAction helper of BaseResourceApiManager. GetUpdatedData sends a parameter
 * object holding only the farm id, maps each response through ToModel, and hands the deleted and
 * updated models to the model manager. ToModel and ToApiModel delegate conversion in each
 * direction to extension methods.
 */
using System.Threading;
using MOB.Common.DB;
using MOB.Common.Http;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public class LayerCommercialDeadBirdApiManager : BaseResourceApiManager<
    LayerCommercialDeadBird,
    LayerCommercialDeadBirdResponseData,
    LayerCommercialDeadBirdRequestData,
    DailyInputGetObjsParam>,
    IFarmSyncApiManager
    {
        /// <summary>
        /// The string argument is passed to the base class unchanged, along with the API, the model
        /// manager and the services.
        /// </summary>
        public LayerCommercialDeadBirdApiManager(LayerCommercialDeadBirdApi api, LayerCommercialDeadBirdManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/deadbirds")
        {
        }

        public System.Threading.Tasks.Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new DailyInputGetObjsParam()
            {
                FarmId = farmId
            };
            // The fetch delegate uses the captured param rather than its own p argument, and the
            // write callback runs deletions before updates against the same writable database.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, p) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override LayerCommercialDeadBird ToModel(LayerCommercialDeadBirdResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialDeadBirdRequestData ToApiModel(LayerCommercialDeadBird model)
        {
            return model.ToApiModel();
        }
    }
}
