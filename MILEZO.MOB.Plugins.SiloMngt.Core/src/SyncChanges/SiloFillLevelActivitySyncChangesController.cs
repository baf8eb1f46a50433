/*
 * Connects the silo fill level model manager and API manager to the base resource sync controller
 * and fetches server changes for a sync context through the fill level API manager.
 */
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {

    /// <summary>
    /// this class class is responsible for getting the silo FillLevel activity changes  
    /// </summary>
    public class SiloFillLevelActivitySyncChangesController : BaseResourceSyncChangesController<SiloFillLevel, SiloFillLevelResponseData, SiloFillLevelRequestData, SiloActivityGetObjsParam> {
        /// <summary>
        /// Fills the base class's fields; SyncChangesFromServer relies on mApiManager still being
        /// this SiloFillLevelApiManager.
        /// </summary>
        public SiloFillLevelActivitySyncChangesController(SiloFillLevelManager modelManager, SiloFillLevelApiManager apiManager) {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async System.Threading.Tasks.Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct) {
# nullable enable
            // use the standard SyncChangesFromServer() 
            return await (mApiManager as SiloFillLevelApiManager)!.GetUpdatedData(contextId, ct);
# nullable restore
        }
    }
}
