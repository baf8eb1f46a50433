/*
 * Syncs location pest control records by supplying pest control data and API managers to the
 * generic resource sync controller base. Server updates for the given context come from
 * GetUpdatedData.
 */
using MILEZO.MOB.Api.Location.Activities.PestControls;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Sync.Controller;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.SyncChanges
{
    public class PestControlSyncChangesController : BaseResourceSyncChangesController<LocationPestControl, LocationPestControlResponseData, LocationPestControlRequestData, GetLocationObjsParam>
    {
        public PestControlSyncChangesController
            (LocationPestControlManager modelManager, LocationPestControlApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast relies on the constructor having stored a LocationPestControlApiManager in
            // mApiManager.
            return await ((LocationPestControlApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
