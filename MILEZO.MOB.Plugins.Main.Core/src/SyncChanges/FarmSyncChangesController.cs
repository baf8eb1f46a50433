/*
 * Fills the inherited model and api manager fields of the generic resource sync base with Farm
 * managers, and overrides only the server pull, which forwards the context id to
 * FarmApiManager.GetUpdatedData.
 */
using MILEZO.MOB.Api.Farm.Farms;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    public class FarmSyncChangesController : BaseResourceSyncChangesController<Farm, FarmResponseData, FarmRequestData, FarmGetObjsParam>
    {
        public FarmSyncChangesController(FarmManager modelManager, FarmApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }
        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Depends on the constructor's assignment: the as-cast yields null if mApiManager
            // holds another type.
            return await (mApiManager as FarmApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
