/*
 * Plugs oils into the shared sync logic. The constructor supplies the model and API managers, and
 * server changes for a context come from OilApiManager.GetUpdatedData.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Oils;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class OilSyncChangesController : BaseResourceSyncChangesController<Oil,
        OilResponseData, OilRequestData, GetFarmObjsParam>
    {
        public OilSyncChangesController(OilManager modelManager, OilApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast only works while mApiManager is still the OilApiManager assigned in the
            // constructor. Otherwise as yields null and the call throws.
            return await (mApiManager as OilApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
