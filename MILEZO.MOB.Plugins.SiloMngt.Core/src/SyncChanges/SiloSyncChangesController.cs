using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Silo.Silos;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {

    /// <summary>
    /// this class is responsible for getting the silo change sync of the Silo Module 
    /// </summary>
    public class SiloSyncChangesController : BaseResourceSyncChangesController<Silo, SiloResponseData, SiloRequestData, GetFarmObjsParam> {
        /// <summary>
        /// Stores the managers in the base class's fields for the shared sync logic.
        /// </summary>
        public SiloSyncChangesController(SiloManager modelManager, SiloApiManager apiManager) {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        /// <summary>
        /// Silos are fetched by farm context. A non-SiloApiManager in mApiManager makes the `as`
        /// cast null, and the call then throws.
        /// </summary>
        public override async System.Threading.Tasks.Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct) {
# nullable enable
            // get farm silos
            return await (mApiManager as SiloApiManager)!.GetUpdatedData(contextId, ct);
# nullable restore
        }
    }
}
