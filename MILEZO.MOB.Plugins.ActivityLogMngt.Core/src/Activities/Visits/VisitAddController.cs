/*
 * Prepares and saves a new farm visit. GetData creates an unsaved FarmVisit for the given farm,
 * timestamped with the current UTC ticks, and attaches its property list. SetData takes the edited
 * ModelData, validates it, and creates the visit through FarmVisitManager in a writable unit of
 * work that it commits. Both operations are queued through PerformTask on the medium-priority
 * scheduler. Properties become read-only whenever the farm-activity write permission is missing.
 */
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits
{
    public class VisitAddController : CoreController, IFarmActivityAddController<FarmVisit>
    {
        private readonly IDatabaseService mDbService;
        private readonly FarmVisitManager mVisitManager;

        public string Title
        {
            get { return ActivityLogMngtStrings.Visit_Title; }
        }

        public bool HasWritePermission
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY); }
        }

        public VisitAddController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            FarmVisitManager visitManager)
            :
            base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mVisitManager = visitManager;
        }

        public Task<MilezoEventArgs<ModelData<FarmVisit>>> GetData(string farmId)
        {
            return PerformTask(
                "VisitAddController.GetData",
                ct =>
                {
                    // No database access is needed to start a new visit; the id of the farm it
                    // belongs to and the creation time are the only preset values.
                    var data = new FarmVisit
                    {
                        FarmId = farmId,
                        ActivityTick = System.DateTime.UtcNow.Ticks
                    };
                    var result =
                        new ModelData<FarmVisit>
                        {
                            Model = data,
                            Properties = GetPropertiesWithData(data)
                        };

                    return PackageTaskResult(result);
                });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<FarmVisit> data)
        {
            return PerformTask(
                "VisitController.SetData",
                ct =>
                {
                    // Validation failures come back as a packaged error result rather than an
                    // exception, and no unit of work is opened.
                    var error = data.Validate();
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    using (var uow = mDbService.CreateWritable(true))
                    {
                        // The whole Model is handed to the manager, not just changed properties,
                        // because the record does not exist yet; Commit follows only if creation
                        // succeeds.
                        var result = mVisitManager.CreateBySelectedFarm(uow, data.Model);
                        uow.Commit();

                        return PackageTaskResult(result);
                    }
                });
        }

        public System.Collections.Generic.List<MILEZO.MOB.Data.Property.IObjProperty> GetPropertiesWithData(FarmVisit obj)
        {
            return mVisitManager.GetPropertyListAndInit(obj)
                    .Select(
                        p =>
                        {
                            // Existing read-only flags are kept, and a missing write permission
                            // forces every property read-only, e.g. false becomes true without
                            // permission.
                            p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                            return p;
                        }).ToList();
        }

        void IFarmActivityAddController<FarmVisit>.CancelAllRequests()
        {
            // Forwards the interface's cancel request to the base class's pending-task
            // cancellation.
            base.CancelAllRequests();
        }
    }
}
