/*
 * Connects the silo maintenance model manager and API manager to the base resource sync controller
 * and fetches server changes for a sync context through the maintenance API manager.
 */
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {

    /// <summary>
    /// this class class is responsible for getting the silo Maintenance activity changes  
    /// </summary>
    public class SiloMaintenanceActivitySyncChangesController : BaseResourceSyncChangesController<SiloMaintenance, SiloMaintenanceResponseData, SiloMaintenanceRequestData, SiloActivityGetObjsParam> {
        /// <summary>
        /// Fills the base class's fields; SyncChangesFromServer casts mApiManager back to
        /// SiloMaintenanceApiManager, which holds while it keeps this argument.
        /// </summary>
        public SiloMaintenanceActivitySyncChangesController(SiloMaintenanceManager modelManager, SiloMaintenanceApiManager apiManager) {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async System.Threading.Tasks.Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct) {
# nullable enable
            // use the standard SyncChangesFromServer() 
            return await (mApiManager as SiloMaintenanceApiManager)!.GetUpdatedData(contextId, ct);
# nullable restore
        }
    }
}
