/*
 * Connects duck broiler notes to the resource sync base class, which receives the note API manager
 * and note model manager through this constructor.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.DuckBroiler.DailyInputs
{
    public class DuckBroilerNoteSyncChangesController : BaseResourceSyncChangesController<DuckBroilerNote, DuckBroilerNoteResponseData, DuckBroilerNoteRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public DuckBroilerNoteSyncChangesController(DuckBroilerNoteApiManager apiManager, DuckBroilerNoteManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Awaits the note API manager's GetUpdatedData for the given context and passes its
        /// MilezoEventArgs back unchanged; cancellation flows through ct.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as DuckBroilerNoteApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
