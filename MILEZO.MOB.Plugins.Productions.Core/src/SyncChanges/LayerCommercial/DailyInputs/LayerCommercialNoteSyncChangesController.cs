/*
 * Syncs layer commercial notes through the resource sync base, typed with the note model, response
 * and request classes and the daily-input parameter type.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.DailyInputs
{
    public class LayerCommercialNoteSyncChangesController : BaseResourceSyncChangesController<LayerCommercialNote, LayerCommercialNoteResponseData, LayerCommercialNoteRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        /// <summary>
        /// The API manager must be the note-specific type stored here, since the override below
        /// reaches GetUpdatedData through an `as` cast on mApiManager.
        /// </summary>
        public LayerCommercialNoteSyncChangesController(LayerCommercialNoteApiManager apiManager, LayerCommercialNoteManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialNoteApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
