/*
 * Registers suppliers with the shared sync logic by filling the inherited manager fields, and
 * pulls changed suppliers for a context from the server.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.Suppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class SupplierSyncChangesController : BaseResourceSyncChangesController<Supplier,
        SupplierResponseData, SupplierRequestData, GetFarmObjsParam>
    {
        public SupplierSyncChangesController(SupplierManager modelManager, SupplierApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as cast requires mApiManager to still be the SupplierApiManager set in the
            // constructor. A different type yields null, and the call throws.
            return await (mApiManager as SupplierApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
