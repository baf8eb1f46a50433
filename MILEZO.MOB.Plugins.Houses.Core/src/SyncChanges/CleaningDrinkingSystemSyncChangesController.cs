/*
 * Syncs cleaning-drinking-system activities of locations by giving the matching API manager and
 * data manager to the generic resource sync controller base. Pulling changes from the server is
 * delegated to the API manager's GetUpdatedData.
 */
using MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Sync.Controller;
using System.Threading.Tasks;
using System.Threading;

namespace MILEZO.MOB.Plugins.Houses.Core.SyncChanges
{
    public class CleaningDrinkingSystemSyncChangesController : BaseResourceSyncChangesController<LocationCleaningDrinkingSystem, LocationCleaningDrinkingSystemResponseData, LocationCleaningDrinkingSystemRequestData, GetLocationObjsParam>
    {
        public CleaningDrinkingSystemSyncChangesController
            (LocationCleaningDrinkingSystemApiManager apiManager, LocationCleaningDrinkingSystemManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast relies on the constructor having stored this concrete type in mApiManager;
            // any other type there throws InvalidCastException.
            return await ((LocationCleaningDrinkingSystemApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
