/*
 * Syncs batch reminders through the generic resource sync controller, using API and model managers
 * supplied through the constructor. Pulling server changes for a context is handed to the API
 * manager's GetUpdatedData.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.BatchReminders;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges {
    public class BatchReminderSyncChangesController : BaseResourceSyncChangesController<
        BatchReminder, BatchReminderResponseData, BatchReminderRequestData, GetFarmObjsParam> {
        public BatchReminderSyncChangesController(BatchReminderApiManager apiManager,
            BatchReminderManager modelManager) {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Returns the event args from GetUpdatedData unchanged and passes the cancellation token
        /// through.
        /// </summary>
        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId,
                      CancellationToken ct) {
            return await (mApiManager as BatchReminderApiManager)?.GetUpdatedData(contextId, ct);
        }
    }
}
