/*
 * Syncs emergency power supply test records of locations. The constructor hands the matching data
 * and API managers to the generic resource sync controller base, and SyncChangesFromServer fetches
 * updates for one context through the API manager.
 */
using MILEZO.MOB.Api.Location.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Sync.Controller;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.SyncChanges
{
    public class EmergencyPowerSupplyTestSyncChangesController : BaseResourceSyncChangesController<LocationEmergencyPowerSupplyTest, LocationEmergencyPowerSupplyTestResponseData, LocationEmergencyPowerSupplyTestRequestData, GetLocationObjsParam>
    {
        public EmergencyPowerSupplyTestSyncChangesController
            (LocationEmergencyPowerSupplyTestManager modelManager, LocationEmergencyPowerSupplyTestApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast depends on mApiManager still holding the
            // LocationEmergencyPowerSupplyTestApiManager set in the constructor.
            return await ((LocationEmergencyPowerSupplyTestApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
