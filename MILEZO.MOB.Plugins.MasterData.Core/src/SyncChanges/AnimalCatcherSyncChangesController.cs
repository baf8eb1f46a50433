/*
 * Links animal catcher records to server sync. The constructor stores the local model manager and
 * the API manager in the base class fields, and SyncChangesFromServer fetches updated data for one
 * context through that API manager.
 */
using MILEZO.MOB.Api.Masterdata.AnimalCatcher;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    public class AnimalCatcherSyncChangesController : BaseResourceSyncChangesController<
                AnimalCatcher,
                AnimalCatcherResponseData,
                AnimalCatcherRequestData,
                GetFarmObjsParam>
    {
        public AnimalCatcherSyncChangesController(AnimalCatcherManager modelManager, AnimalCatcherApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as cast recovers the concrete type set in the constructor, and the result is
            // returned unchanged.
            return await (mApiManager as AnimalCatcherApiManager).GetUpdatedData(contextId, ct);
        }

    }
}
