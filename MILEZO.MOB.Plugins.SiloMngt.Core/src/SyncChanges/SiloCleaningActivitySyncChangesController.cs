/*
 * Connects the silo cleaning model manager and API manager to the base resource sync controller
 * and fetches server changes for a sync context through the cleaning API manager.
 */
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {
    /// <summary>
    /// this class class is responsible for getting the silo cleaning activity changes  
    /// </summary>
    public class SiloCleaningActivitySyncChangesController : BaseResourceSyncChangesController<SiloCleaning, SiloCleaningResponseData, SiloCleaningRequestData, SiloActivityGetObjsParam> {
        /// <summary>
        /// Fills the base class's fields; SyncChangesFromServer depends on mApiManager holding the
        /// SiloCleaningApiManager passed in here.
        /// </summary>
        public SiloCleaningActivitySyncChangesController(SiloCleaningManager modelManager, SiloCleaningApiManager apiManager) {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async System.Threading.Tasks.Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct) {
# nullable enable
            // use the standard SyncChangesFromServer() 
            return await (mApiManager as SiloCleaningApiManager)!.GetUpdatedData(contextId, ct);
# nullable restore
        }
    }
}
