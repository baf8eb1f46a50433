/*
 * Joins veterinarians to the shared sync logic by storing their model and API managers, and
 * fetches the veterinarians changed on the server for a context.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Veterinarians;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class VeterinarianSyncChangesController : BaseResourceSyncChangesController<Veterinarian,
        VeterinarianResponseData, VeterinarianRequestData, GetFarmObjsParam>
    {
        public VeterinarianSyncChangesController(VeterinarianManager modelManager, VeterinarianApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as cast expects mApiManager to remain the VeterinarianApiManager from the
            // constructor. Any other type makes it null, and the call throws.
            return await (mApiManager as VeterinarianApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
