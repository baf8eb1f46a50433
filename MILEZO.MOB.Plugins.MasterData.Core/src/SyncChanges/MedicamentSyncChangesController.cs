/*
 * Connects medicament rows to the generic sync logic of its base class, and pulls changed
 * medicaments for one context from the server through MedicamentApiManager.GetUpdatedData.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Medicaments;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class MedicamentSyncChangesController : BaseResourceSyncChangesController<Medicament,
        MedicamentResponseData, MedicamentRequestData, GetFarmObjsParam>
    {
        public MedicamentSyncChangesController(MedicamentManager modelManager, MedicamentApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as cast depends on mApiManager still holding the MedicamentApiManager set in the
            // constructor. Any other type would give null, and the call would throw.
            return await (mApiManager as MedicamentApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
