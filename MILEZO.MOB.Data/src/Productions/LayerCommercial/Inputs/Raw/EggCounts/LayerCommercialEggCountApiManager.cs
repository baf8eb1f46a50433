/*
 * Synchronises commercial-layer egg counts between the server resource "layercommercial/eggcounts"
 * and the local database, using the base resource manager for the shared fetch-and-store flow.
 * GetUpdatedData supplies the farm-scoped request, the API call and the local write step. ToModel
 * and ToApiModel pass conversion to the extension methods that map between the row type and the
 * API records.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Api.Productions;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public class LayerCommercialEggCountApiManager : BaseResourceApiManager
        <LayerCommercialEggCount, LayerCommercialEggCountResponseData,
        LayerCommercialEggCountRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialEggCountApiManager(
            LayerCommercialEggCountApi api,
            LayerCommercialEggCountManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier) : base(
                api,
                modelManager,
                dbService,
                appSettings,
                dataChangedNotifier,
                "layercommercial/eggcounts")
        {

        }

        public System.Threading.Tasks.Task<global::MILEZO.MOB.MilezoEventArgs> GetUpdatedData(string farmId, System.Threading.CancellationToken ct)
        {
            // Only FarmId is set on the request; the base method also receives the farm id as a
            // separate argument.
            var requestParam = new DailyInputGetObjsParam();
            requestParam.FarmId = farmId;
            // The cancellation token is captured only by the API call lambda, so only that
            // delegate sees it.
            return base.GetUpdatedDataAction(ResourceId, farmId, requestParam,
            (responseData) => ToModel(responseData),
            (config, param) => mApi.Get(param, config, ct),
            null, (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                // Deleted rows are removed before updated rows are written, and both steps use the
                // writable database handle the base method supplies.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override LayerCommercialEggCount ToModel(LayerCommercialEggCountResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialEggCountRequestData ToApiModel(LayerCommercialEggCount model)
        {
            return model.ToApiModel();
        }
    }
}
