/*
 * Connects the four farm activity resources to the sync machinery. The manager registers each
 * resource path with its controller type. On request, it deletes a farm's local data for a given
 * path and returns the number of rows removed. Each controller pairs an API manager with a model
 * manager through the generic base, and answers a server sync by calling the API manager's
 * GetUpdatedData for the given farm, the same call the activity data loader makes.
 */
using MILEZO.MOB.Api.Farm.Activities.Alarms;
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Api.Farm.Activities.Visits;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Farms.Logs;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using SimpleInjector;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.SyncChanges
{
    public class ActivityLogMngtSyncChangesManager : BaseSyncChangesManager
    {
        /// <summary>
        /// The container passed to the base is later read as mContainer to resolve model managers.
        /// Each path registered here also has a case in DeleteResourceData, so every synced
        /// resource can also be cleared.
        /// </summary>
        public ActivityLogMngtSyncChangesManager(Container container) : base(container)
        {
            AddFarmResource("farms/alarms", typeof(AlarmSyncChangesController));
            AddFarmResource("farms/hardwareissues", typeof(HardwareIssueSyncChangesController));
            AddFarmResource("farms/powerfailures", typeof(PowerFailureSyncChangesController));
            AddFarmResource("farms/visits", typeof(VisitSyncChangesController));
        }


        /// <summary>
        /// Returns the sum of the deletions for the given path and farm id. A null or unrecognized
        /// resourceId deletes nothing and returns 0.
        /// </summary>
        protected override int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId,
            string resourceId)
        {
            int count = 0;
            if (resourceId != null)
            {
                switch (resourceId)
                {
                    // Full logs are deleted directly by FarmId from both databases, and the two
                    // counts are added together. For example, 3 rows in the main database and 2 in
                    // the merged one give 5.
                    case "farms/fulllogs":
                        count +=
                            writableDb.Db.Connection.Table<FarmFullLog>()
                                .Delete(x => x.FarmId == contextId);
                        count +=
                            writableDb
                                .MergedDb.Connection.Table<FarmFullLog>()
                                .Delete(x => x.FarmId == contextId);
                        break;
                    case "farms/alarms":
                        // Model managers are resolved from the container on each call, and each
                        // DeleteAllByContext result is added to the count.
                        var alarmManager = mContainer.GetInstance<FarmAlarmManager>();
                        count += alarmManager.DeleteAllByContext(writableDb, contextId);
                        break;
                    case "farms/hardwareissues":
                        var hardwareIssueManager = mContainer.GetInstance<FarmHardwareIssueManager>();
                        count += hardwareIssueManager.DeleteAllByContext(writableDb, contextId);
                        break;
                    case "farms/powerfailures":
                        var powerFailureManager = mContainer.GetInstance<FarmPowerFailureManager>();
                        count += powerFailureManager.DeleteAllByContext(writableDb, contextId);
                        break;
                    case "farms/visits":
                        var visitManager = mContainer.GetInstance<FarmVisitManager>();
                        count += visitManager.DeleteAllByContext(writableDb, contextId);
                        break;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// The generic arguments fix the local model, server response, request and query parameter
    /// types that the base works with.
    /// </summary>
    public class AlarmSyncChangesController : BaseResourceSyncChangesController<FarmAlarm, FarmAlarmResponseData,
        FarmAlarmRequestData, GetObsFarmObjsParam>
    {
        public AlarmSyncChangesController(FarmAlarmApiManager apiManager, FarmAlarmManager modelManager)
        {
            // The base fields are typed more generally. They are filled here, and the specific API
            // manager is recovered by a cast when syncing.
            mApiManager = apiManager;   
            mModelManager = modelManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast finds a FarmAlarmApiManager because the constructor stored one. Its result
            // is returned as the MilezoEventArgs that the override's signature requires.
            return await (mApiManager as FarmAlarmApiManager).GetUpdatedData(contextId, ct);
        }
    }    
    
    
    /// <summary>
    /// Same structure as AlarmSyncChangesController, for hardware issues.
    /// </summary>
    public class HardwareIssueSyncChangesController : BaseResourceSyncChangesController<FarmHardwareIssue, FarmHardwareIssueResponseData,
        FarmHardwareIssueRequestData, GetObsFarmObjsParam>
    {
        public HardwareIssueSyncChangesController(FarmHardwareIssueApiManager apiManager, FarmHardwareIssueManager modelManager)
        {
            mApiManager = apiManager;   
            mModelManager = modelManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as FarmHardwareIssueApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Same structure as AlarmSyncChangesController, for power failures.
    /// </summary>
    public class PowerFailureSyncChangesController : BaseResourceSyncChangesController<FarmPowerFailure, FarmPowerFailureResponseData,
        FarmPowerFailureRequestData, GetObsFarmObjsParam>
    {
        public PowerFailureSyncChangesController(FarmPowerFailureApiManager apiManager, FarmPowerFailureManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as FarmPowerFailureApiManager).GetUpdatedData(contextId, ct);
        }
    }

    /// <summary>
    /// Same structure as AlarmSyncChangesController, for visits.
    /// </summary>
    public class VisitSyncChangesController : BaseResourceSyncChangesController<FarmVisit, FarmVisitResponseData,
        FarmVisitRequestData, GetObsFarmObjsParam>
    {
        public VisitSyncChangesController(FarmVisitApiManager apiManager, FarmVisitManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as FarmVisitApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
