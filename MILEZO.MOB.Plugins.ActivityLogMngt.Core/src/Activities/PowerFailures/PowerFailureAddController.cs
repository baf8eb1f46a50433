/*
 * Prepares and saves a new power-failure activity for a farm. GetData builds an unsaved
 * FarmPowerFailure stamped with the current UTC time and pairs it with its property list. The
 * caller edits those properties and passes the same ModelData back to SetData, which validates it
 * and creates the record inside a writable unit of work. Both methods run through PerformTask on
 * the medium-priority scheduler given to the base class. GetPropertiesWithData locks every
 * property when the user lacks the farm-activity write permission.
 */
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.PowerFailures
{
    public class PowerFailureAddController : CoreController, IFarmActivityAddController<FarmPowerFailure>
    {
        private readonly IDatabaseService mDbService;
        private readonly FarmPowerFailureManager mPowerFailureManager;

        public string Title
        {
            get { return ActivityLogMngtStrings.PowerFailure_Title; }
        }

        /// <summary>
        /// The permission is queried on every read, not cached, so each new property list reflects
        /// the user's current rights.
        /// </summary>
        public bool HasWritePermission
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY); }
        }

        public PowerFailureAddController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            FarmPowerFailureManager powerFailureManager)
            :
            base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mPowerFailureManager = powerFailureManager;
        }

        public Task<MilezoEventArgs<ModelData<FarmPowerFailure>>> GetData(string farmId)
        {
            return PerformTask(
                "PowerFailureAddController.GetData",
                ct =>
                {
                    // The record exists only in memory here; nothing is written until SetData.
                    // ActivityTick holds DateTime ticks, which are 100-nanosecond intervals in
                    // UTC.
                    var data = new FarmPowerFailure
                    {
                        FarmId = farmId,
                        ActivityTick = System.DateTime.UtcNow.Ticks
                    };
                    var result =
                        new ModelData<FarmPowerFailure>
                        {
                            Model = data,
                            Properties = GetPropertiesWithData(data)
                        };

                    return PackageTaskResult(result);
                });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<FarmPowerFailure> data)
        {
            return PerformTask(
                "PowerFailureController.SetData",
                ct =>
                {
                    // A non-null error ends the task before any database work, so invalid input
                    // never opens a writable unit of work.
                    var error = data.Validate();
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    using (var uow = mDbService.CreateWritable(true))
                    {
                        // Commit is reached only after CreateBySelectedFarm returns; if it throws,
                        // the using block disposes the unit of work without committing.
                        var result = mPowerFailureManager.CreateBySelectedFarm(uow, data.Model);
                        uow.Commit();

                        return PackageTaskResult(result);
                    }
                });
        }

        public System.Collections.Generic.List<MILEZO.MOB.Data.Property.IObjProperty> GetPropertiesWithData(FarmPowerFailure obj)
        {
            return mPowerFailureManager.GetPropertyListAndInit(obj)
                .Select(
                    p =>
                    {
                        // The OR lets permission add a read-only lock but never remove one the
                        // manager set. For example, ReadOnly false without write permission
                        // becomes true, while ReadOnly true stays true either way.
                        p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                        return p;
                    }).ToList();
        }

        /// <summary>
        /// This explicit interface implementation forwards to the base class, so callers that hold
        /// only the interface can cancel pending tasks.
        /// </summary>
        void IFarmActivityAddController<FarmPowerFailure>.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
