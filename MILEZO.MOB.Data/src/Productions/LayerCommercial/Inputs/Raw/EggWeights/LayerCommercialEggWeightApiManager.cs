/*
 * Syncs egg-weight records for one farm between the server API and the local database.
 * GetUpdatedData gives the shared sync routine three things: a request parameter filtered to the
 * farm, a converter from response objects to local models, and a fetch delegate that calls the API
 * with the caller's cancellation token. When results arrive, the callback removes deleted records
 * and writes updated ones through the model manager. Both converter overrides defer to extension
 * methods, so the field mapping lives in those files.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public class LayerCommercialEggWeightApiManager :
        BaseResourceApiManager<LayerCommercialEggWeight, LayerCommercialEggWeightResponseData, LayerCommercialEggWeightRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialEggWeightApiManager(
            LayerCommercialEggWeightApi api,
            LayerCommercialEggWeightManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/eggweights")
        {
        }


        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            return GetUpdatedDataAction(ResourceId, farmId,
                    new DailyInputGetObjsParam() { FarmId = farmId },
                    ToModel,
                    (config, param) => mApi.Get(param, config, ct),
                    null,
                    (deletedModels, updatedModels, writableDb, apiResult) =>
                    {
                        // Deletions are applied before updates, and both use the writable database
                        // handle that the sync routine supplies.
                        mModelManager.DeleteLocalData(writableDb, deletedModels);
                        mModelManager.UpdateLocalData(writableDb, updatedModels);
                    });
        }

        protected override LayerCommercialEggWeight ToModel(LayerCommercialEggWeightResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialEggWeightRequestData ToApiModel(LayerCommercialEggWeight model)
        {
            return model.ToApiModel();
        }
    }
}
