/*
 * Wires cleaning substance records into the generic resource sync. The model manager and the API
 * manager are stored in the base class fields, and pulling server changes means asking the
 * concrete API manager for data updated in the given context.
 */
using MILEZO.MOB.Api.Masterdata.CleaningSubstances;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class CleaningSubstanceSyncChangesController : BaseResourceSyncChangesController<
                CleaningSubstance,
                CleaningSubstanceResponseData,
                CleaningSubstanceRequestData,
                GetFarmObjsParam>
    {
        public CleaningSubstanceSyncChangesController(CleaningSubstanceManager modelManager, CleaningSubstanceApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast back to CleaningSubstanceApiManager is needed because the base field only
            // exposes the general API manager type.
            return await (mApiManager as CleaningSubstanceApiManager).GetUpdatedData(contextId, ct);
        }

    }
}
