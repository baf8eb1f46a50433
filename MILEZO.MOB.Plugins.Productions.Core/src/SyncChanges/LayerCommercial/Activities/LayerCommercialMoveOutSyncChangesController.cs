/*
 * Binds layer commercial move-out activity data to the resource sync base, handing it the move-out
 * API and model managers.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.Activities
{
    public class LayerCommercialMoveOutSyncChangesController : BaseResourceSyncChangesController<LayerCommercialMoveOut, LayerCommercialMoveOutResponseData, LayerCommercialMoveOutRequestData, GetObsFarmObjsParam>
    {
        public LayerCommercialMoveOutSyncChangesController(LayerCommercialMoveOutApiManager apiManager, LayerCommercialMoveOutManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Fetching changes from the server is a single awaited call on the move-out API manager
        /// with the caller's contextId and cancellation token; a cast yielding null would throw
        /// NullReferenceException here.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialMoveOutApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
