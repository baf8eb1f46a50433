/*
 * Syncs location cleaning records by supplying the cleaning data and API managers to the generic
 * resource sync controller base. Server changes come from the API manager's GetUpdatedData.
 */
using MILEZO.MOB.Api.Location.Activities.Cleanings;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Sync.Controller;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.SyncChanges
{
    public class HouseCleaningSyncChangesController : BaseResourceSyncChangesController<LocationCleaning, LocationCleaningResponseData, LocationCleaningRequestData, GetLocationObjsParam>
    {
        public HouseCleaningSyncChangesController
            (LocationCleaningManager modelManager, LocationCleaningApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // This is valid only while mApiManager is the LocationCleaningApiManager assigned in
            // the constructor.
            return await ((LocationCleaningApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
