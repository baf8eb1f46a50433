/*
 * Hooks pesticides into the generic resource sync base class, and downloads the pesticides changed
 * on the server for a given context through PesticideApiManager.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Pesticides;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class PesticideSyncChangesController : BaseResourceSyncChangesController<Pesticide,
        PesticideResponseData, PesticideRequestData, GetFarmObjsParam>
    {
        public PesticideSyncChangesController(PesticideManager modelManager, PesticideApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as cast assumes mApiManager is the PesticideApiManager from the constructor. Any
            // other type gives null, which fails at the call.
            return await(mApiManager as PesticideApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
