/*
 * Syncs feed supplier records from the server. The constructor places the model manager and the
 * API manager in the base class fields, and SyncChangesFromServer requests the updated data of one
 * context from the API manager.
 */
using MILEZO.MOB.Api.Masterdata.FeedSuppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class FeedSupplierSyncChangesController : BaseResourceSyncChangesController<
                FeedSupplier,
                FeedSupplierResponseData,
                FeedSupplierRequestData,
                GetFarmObjsParam>
    {
        public FeedSupplierSyncChangesController(FeedSupplierManager modelManager, FeedSupplierApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast restores the FeedSupplierApiManager type stored by the constructor, so
            // GetUpdatedData can be called on it.
            return await (mApiManager as FeedSupplierApiManager).GetUpdatedData(contextId, ct);
        }

    }
}
