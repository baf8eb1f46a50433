/*
 * Wires service providers into the generic sync base class, and retrieves the service providers
 * changed on the server for one context through ServiceProviderApiManager.GetUpdatedData.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Masterdata.ServiceProviders;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class ServiceProviderSyncChangesController : BaseResourceSyncChangesController<ServiceProvider,
        ServiceProviderResponseData, ServiceProviderRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Both managers go into fields inherited from the base class. The later cast in
        /// SyncChangesFromServer relies on the API manager stored here.
        /// </summary>
        public ServiceProviderSyncChangesController(ServiceProviderManager modelManager, ServiceProviderApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as ServiceProviderApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
