/*
 * Links the layer-commercial move-in API client to the local move-in manager for farm
 * synchronisation. The constructor passes the API, manager, database, settings and change notifier
 * to the base class under the "layercommercial/moveins" resource path. GetUpdatedData asks the
 * base routine to fetch one farm's move-ins and then applies the returned deletions and updates to
 * the local store. ToModel and ToApiModel handle conversion in each direction by calling the
 * extension methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns
{
    public class LayerCommercialMoveInApiManager :
        BaseResourceApiManager<LayerCommercialMoveIn, LayerCommercialMoveInResponseData, LayerCommercialMoveInRequestData,
            GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialMoveInApiManager(LayerCommercialMoveInApi api,
            LayerCommercialMoveInManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) :
			base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/moveins")
        {
        }

        /// <summary>
        /// The fetch lambda captures ct, so cancelling it reaches the HTTP call; the base supplies
        /// the request config and the deleted and updated model sets.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var apiParam = new GetObsFarmObjsParam() {FarmId = farmId};
            return GetUpdatedDataAction<GetObsFarmObjsParam>(ResourceId, farmId, apiParam, ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied first and updates second, both through the writable
                    // database handed in by the base; apiResult is not used here.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override LayerCommercialMoveIn ToModel(LayerCommercialMoveInResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialMoveInRequestData ToApiModel(LayerCommercialMoveIn model)
        {
            return model.ToApiModel();
        }
    }
}
