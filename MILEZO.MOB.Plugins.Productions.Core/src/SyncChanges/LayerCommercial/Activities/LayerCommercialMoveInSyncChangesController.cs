/*
 * Syncs layer commercial move-in activity records through the resource sync base, with
 * GetObsFarmObjsParam as the parameter type like the other activity controllers here.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveIns;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.Activities
{
    public class LayerCommercialMoveInSyncChangesController : BaseResourceSyncChangesController<LayerCommercialMoveIn, LayerCommercialMoveInResponseData, LayerCommercialMoveInRequestData, GetObsFarmObjsParam>
    {
        /// <summary>
        /// Fills the inherited mApiManager and mModelManager; the constructor requires these
        /// concrete manager types, which keeps the later cast to LayerCommercialMoveInApiManager
        /// valid.
        /// </summary>
        public LayerCommercialMoveInSyncChangesController(LayerCommercialMoveInApiManager apiManager, LayerCommercialMoveInManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialMoveInApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
