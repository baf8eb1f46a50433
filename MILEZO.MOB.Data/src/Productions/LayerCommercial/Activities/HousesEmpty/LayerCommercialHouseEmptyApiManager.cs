/*
 * Pulls house-empty records for one farm from the server into the local database, and converts
 * between the local model and the server request and response types for the base resource manager.
 * GetUpdatedData builds a farm-scoped parameter and passes the base GetUpdatedDataAction a fetch
 * delegate, the ToModel converter and a callback that applies deletions and updates through the
 * model manager.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty
{
    /// <summary>
    /// Syncs house-empty records for one farm with the server, under the
    /// "layercommercial/houseempties" resource.
    /// </summary>
    public class LayerCommercialHouseEmptyApiManager :
        BaseResourceApiManager<LayerCommercialHouseEmpty, LayerCommercialHouseEmptyResponseData,
            LayerCommercialHouseEmptyRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// The api, the model manager and the resource id string go to the base, and the class uses
        /// them as mApi, mModelManager and ResourceId.
        /// </summary>
        public LayerCommercialHouseEmptyApiManager(LayerCommercialHouseEmptyApi api,
            LayerCommercialHouseEmptyManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) :
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/houseempties")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only the farm id is set, so each sync request covers exactly one farm.
            var apiParam = new GetObsFarmObjsParam() {FarmId = farmId};
            // Works the same way as the move-in sync. The server's deleted records are removed
            // before updated records are written, all in the same writable database call.
            return GetUpdatedDataAction<GetObsFarmObjsParam>(ResourceId, farmId, apiParam, ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Both calls share the one writable handle the base passes into the callback.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override LayerCommercialHouseEmpty ToModel(LayerCommercialHouseEmptyResponseData responseData)
        {
            // The base calls this override, and the mapping itself is the response type's ToModel
            // extension method.
            return responseData.ToModel();
        }

        protected override LayerCommercialHouseEmptyRequestData ToApiModel(LayerCommercialHouseEmpty model)
        {
            // Reverse direction of ToModel, used when the base needs a request body from a local
            // record.
            return model.ToApiModel();
        }
    }
}
