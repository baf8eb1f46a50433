/*
 * Syncs animal supplier records from the server. The constructor hands the local manager and the
 * API manager to the base class fields, and SyncChangesFromServer calls the API manager's
 * GetUpdatedData for the given context.
 */
using MILEZO.MOB.Api.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class AnimalSupplierSyncChangesController : BaseResourceSyncChangesController<
                AnimalSupplier,
                AnimalSupplierResponseData,
                AnimalSupplierRequestData,
                GetFarmObjsParam>
    {
        public AnimalSupplierSyncChangesController(AnimalSupplierManager modelManager, AnimalSupplierApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The token is passed straight to the request, so cancelling it cancels the fetch.
            return await (mApiManager as AnimalSupplierApiManager).GetUpdatedData(contextId, ct);
        }

    }
}
