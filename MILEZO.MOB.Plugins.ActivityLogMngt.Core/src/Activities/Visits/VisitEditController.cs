/*
 * Loads, updates and deletes an existing farm visit. GetData reads the visit by id inside a
 * readable unit of work and returns it with its property list. SetData validates the edited
 * ModelData and sends only the properties marked dirty to UpdateBySelectedFarm. DeleteData removes
 * the visit by id. SetData and DeleteData each commit their own writable unit of work. All three
 * methods go through PerformTask on the medium-priority scheduler, and GetPropertiesWithData locks
 * properties when the user lacks the farm-activity write permission.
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
    public class VisitEditController : CoreController, IFarmActivityEditController<FarmVisit>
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

        public VisitEditController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            FarmVisitManager visitManager)
            :
            base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mVisitManager = visitManager;
        }

        public Task<MilezoEventArgs<ModelData<FarmVisit>>> GetData(string visitId)
        {
            return PerformTask(
                "VisitEditController.GetData",
                ct =>
                {
                    // A readable unit of work is enough here because this path only queries and
                    // never commits.
                    using (var uow = mDbService.CreateReadable())
                    {
                        var data = mVisitManager.GetData(uow, visitId);
                        // An unknown id yields a null-object error result rather than an
                        // exception, so callers must check the result before using Model.
                        if (data == null)
                        {
                            return PackageTaskNullObjError<ModelData<FarmVisit>>();
                        }

                        var result =
                            new ModelData<FarmVisit>
                            {
                                Model = data,
                                Properties = GetPropertiesWithData(data)
                            };

                        return PackageTaskResult(result);
                    }
                });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<FarmVisit> data)
        {
            return PerformTask(
                "VisitEditController.SetData",
                ct =>
                {
                    // An error from Validate returns early, so no write transaction is opened for
                    // invalid data.
                    var error = data.Validate();
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    using (var uow = mDbService.CreateWritable(true))
                    {
                        // Only dirty properties are sent, keyed by the visit's Id, so fields the
                        // user did not touch are not passed to the manager; if nothing changed, an
                        // empty set goes through.
                        var result = mVisitManager.UpdateBySelectedFarm(
                            uow,
                            data.Model.Id,
                            data.GetDirtyProperties());
                        uow.Commit();

                        return PackageTaskResult(result);
                    }
                });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask(
                "VisitEditController.DeleteData",
                ct =>
                {
                    // Deletion skips validation and acts on the raw id; the manager's
                    // MasterChangeInfo is returned after Commit.
                    using (var uow = mDbService.CreateWritable(true))
                    {
                        var result = mVisitManager.DeleteBySelectedFarm(
                            uow,
                            id);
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
                        // The permission can only add a read-only lock: a property the manager
                        // marked read-only stays locked even for users with write access.
                        p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                        return p;
                    }).ToList();
        }

        void IFarmActivityEditController<FarmVisit>.CancelAllRequests()
        {
            // Routes the interface's cancel call to the base class.
            base.CancelAllRequests();
        }
    }
}
