/*
 * Feeds water services into the generic sync base class, and retrieves water services updated on
 * the server for one context through WaterServiceApiManager.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.WaterServices;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.WaterServices;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class WaterServiceSyncChangesController : BaseResourceSyncChangesController<WaterService,
        WaterServiceResponseData, WaterServiceRequestData, GetFarmObjsParam>
    {
        public WaterServiceSyncChangesController(WaterServiceManager modelManager, WaterServiceApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The result of GetUpdatedData is passed straight back. The cast needs mApiManager to
            // stay a WaterServiceApiManager, or the call throws on null.
            return await (mApiManager as WaterServiceApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
