/*
 * Connects the silo disinfection model manager and API manager to the base resource sync
 * controller and fetches server changes for a sync context through the disinfection API manager.
 */
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MOB.Common.DB;
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {

    /// <summary>
    /// this class class is responsible for getting the silo Disinfection activity changes  
    /// </summary>
    public class SiloDisinfectionActivitySyncChangesController : BaseResourceSyncChangesController<SiloDisinfection, SiloDisinfectionResponseData, SiloDisinfectionRequestData, SiloActivityGetObjsParam> {
        /// <summary>
        /// Fills the base class's fields; the override below casts mApiManager back to
        /// SiloDisinfectionApiManager, which holds while it keeps this argument.
        /// </summary>
        public SiloDisinfectionActivitySyncChangesController(SiloDisinfectionManager modelManager, SiloDisinfectionApiManager apiManager) {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct) {
# nullable enable
            // use the standard SyncChangesFromServer() 
            return await (mApiManager as SiloDisinfectionApiManager)!.GetUpdatedData(contextId, ct);
# nullable restore
        }
    }
}
