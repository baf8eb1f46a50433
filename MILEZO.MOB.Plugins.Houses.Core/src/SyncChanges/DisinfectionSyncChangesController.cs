/*
 * Syncs location disinfection records by giving the generic resource sync controller base its
 * disinfection data and API managers. Pulling changes from the server is delegated to
 * GetUpdatedData.
 */
using MILEZO.MOB.Api.Location.Activities.Disinfections;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Sync.Controller;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.SyncChanges
{
    public class DisinfectionSyncChangesController : BaseResourceSyncChangesController<LocationDisinfection, LocationDisinfectionResponseData, LocationDisinfectionRequestData, GetLocationObjsParam>
    {
        public DisinfectionSyncChangesController
            (LocationDisinfectionManager modelManager, LocationDisinfectionApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast succeeds only because the constructor stored a
            // LocationDisinfectionApiManager in mApiManager.
            return await ((LocationDisinfectionApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
