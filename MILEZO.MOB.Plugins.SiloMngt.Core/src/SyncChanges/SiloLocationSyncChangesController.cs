/*
 * Connects the silo location model manager and API manager to the base sync controller, using the
 * farm-level GetFarmObjsParam rather than the activity parameter, and fetches location changes
 * through the location API manager.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Silo.SiloLocations;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using System;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {

    /// <summary>
    /// this class is responsible for getting the Silo Locations (tab heads) changes  
    /// </summary>
    public class SiloLocationSyncChangesController : BaseResourceSyncChangesController<SiloLocation, SiloLocationResponseData, SiloLocationRequestData, GetFarmObjsParam> {
        /// <summary>
        /// Fills the base class's fields; the override relies on mApiManager being this
        /// SiloLocationApiManager.
        /// </summary>
        public SiloLocationSyncChangesController(SiloLocationManager modelManager, SiloLocationApiManager apiManager) {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async System.Threading.Tasks.Task<MilezoEventArgs> SyncChangesFromServer(string contextId, System.Threading.CancellationToken ct) {
# nullable enable
            // get farm silo locations
            return await (mApiManager as SiloLocationApiManager)!.GetUpdatedData(contextId, ct);
# nullable restore
        }
    }
}
