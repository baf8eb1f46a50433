/*
 * Pulls daily aggregated water consumption data for a context from the server through its API
 * manager and uploads nothing. It derives from the plain sync base rather than the resource one,
 * so it keeps its own manager field. It also overrides the push, post-sync and changed-property
 * hooks, which return null or do nothing.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MOB.Common.DB;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.Locations.Inputs.Aggregated.Daily
{
    public class LocationWaterConsumptionMachineAggregatedSyncChangesController : BaseSyncChangesController
    {
        private readonly LocationWaterConsumptionDailyAggrApiManager mApiManager;


        public LocationWaterConsumptionMachineAggregatedSyncChangesController(LocationWaterConsumptionDailyAggrApiManager apiManager)
        {
            mApiManager = apiManager;
        }


        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await mApiManager.GetUpdatedData(contextId, ct);
        }


        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // This returns null rather than a task, so no local change is sent to the server from
            // this controller.
            return null;
        }


        public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
        {
            
        }


        public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
        {
            return null;
        }
    }
}
