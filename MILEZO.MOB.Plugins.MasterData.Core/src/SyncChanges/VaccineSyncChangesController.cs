/*
 * Attaches vaccines to the generic resource sync base class, and asks VaccineApiManager for the
 * vaccines updated on the server within one context.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Vaccines;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class VaccineSyncChangesController : BaseResourceSyncChangesController<Vaccine,
        VaccineResponseData, VaccineRequestData, GetFarmObjsParam>
    {
        public VaccineSyncChangesController(VaccineManager modelManager, VaccineApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast holds only while mApiManager is the VaccineApiManager assigned in the
            // constructor. Otherwise as returns null and the call throws.
            return await (mApiManager as VaccineApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
