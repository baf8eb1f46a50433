/*
 * Binds power services to the shared sync logic by storing their model and API managers in the
 * base class fields, and fetches updated power services for a context from the server.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.PowerServices;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.PowerServices;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class PowerServiceSyncChangesController : BaseResourceSyncChangesController<PowerService,
        PowerServiceResponseData, PowerServiceRequestData, GetFarmObjsParam>
    {
        public PowerServiceSyncChangesController(PowerServiceManager modelManager, PowerServiceApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The result of GetUpdatedData is returned unchanged. The cast needs mApiManager to
            // remain a PowerServiceApiManager, or the call throws on null.
            return await (mApiManager as PowerServiceApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
