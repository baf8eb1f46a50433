/*
 * Connects the move-out API client with the local model manager so one farm's move-outs can be
 * pulled from the server. GetUpdatedData wraps the farm id in a request parameter. It then gives
 * the base helper two delegates: one that fetches from the API and one that applies the result to
 * the database. The two overrides pass conversion on to the ToModel and ToApiModel extension
 * methods.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Masterdata.Veterinarians;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts;
using MILEZO.MOB.Data.Settings;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Http;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts
{
    /// <summary>
    /// Syncs layer move-outs one farm at a time through IFarmSyncApiManager.
    /// </summary>
    public class LayerCommercialMoveOutApiManager : BaseResourceApiManager<LayerCommercialMoveOut, LayerCommercialMoveOutResponseData, LayerCommercialMoveOutRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// Every dependency goes to the base class along with the resource path string. This class
        /// keeps no state of its own.
        /// </summary>
        public LayerCommercialMoveOutApiManager(LayerCommercialMoveOutApi api, LayerCommercialMoveOutManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/moveouts")
        {
        }

        /// <summary>
        /// Fetches the changes for a single farm and applies them to the local database.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };

            // The fetch lambda captures ct, so cancellation reaches the HTTP call even though the
            // delegate receives only config and the request parameter. ToModel is passed
            // explicitly as the converter for downloaded records. The slot after the fetch lambda
            // is left null.
            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                param, ToModel, (config, requestParam) => mApi.Get(requestParam, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates, and both use the writableDb handed in
                    // by the base helper. The apiResult argument is ignored.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
            );
        }

        protected override LayerCommercialMoveOut ToModel(LayerCommercialMoveOutResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// Wraps the extension method, which throws if the model's Id is not a Guid string.
        /// </summary>
        protected override LayerCommercialMoveOutRequestData ToApiModel(LayerCommercialMoveOut model)
        {
            return model.ToApiModel();
        }
    }
 
}
