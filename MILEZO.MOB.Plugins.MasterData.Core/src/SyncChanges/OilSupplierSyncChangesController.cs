/*
 * Ties oil suppliers to the generic sync base class by handing it the oil supplier model manager
 * and API manager, and fetches server-side changes for a context through the API manager.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.OilSuppliers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.OilSuppliers;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class OilSupplierSyncChangesController : BaseResourceSyncChangesController<OilSupplier,
        OilSupplierResponseData, OilSupplierRequestData, GetFarmObjsParam>
    {
        public OilSupplierSyncChangesController(OilSupplierManager modelManager, OilSupplierApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // If mApiManager held anything other than an OilSupplierApiManager, the as cast would
            // yield null and this call would throw a NullReferenceException.
            return await (mApiManager as OilSupplierApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
