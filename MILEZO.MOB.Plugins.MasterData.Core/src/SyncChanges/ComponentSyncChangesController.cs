/*
 * Ties component records to server sync. The constructor stores the component model manager and
 * the API manager in the base class fields, and SyncChangesFromServer asks that API manager for
 * updated data of one context.
 */
using MILEZO.MOB.Api.Masterdata.Components;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.Components;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class ComponentSyncChangesController : BaseResourceSyncChangesController<
                Component,
                ComponentResponseData,
                ComponentRequestData,
                GetFarmObjsParam>
    {
        public ComponentSyncChangesController(ComponentManager modelManager, ComponentApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The result is handed back as is, with no local processing here.
            return await (mApiManager as ComponentApiManager).GetUpdatedData(contextId, ct);
        }

    }
}
