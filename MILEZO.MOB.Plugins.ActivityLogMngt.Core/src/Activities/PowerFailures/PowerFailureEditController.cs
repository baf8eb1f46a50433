/*
 * Loads, updates and deletes an existing power failure record. GetData fetches the record by Id
 * under a readable unit of work and pairs it with a property list that is locked for users without
 * write permission. If the record is absent, it returns a null-object error. SetData validates the
 * edit and passes the model's Id and only its dirty properties to the manager. DeleteData removes
 * a record by Id. Each write uses its own writable unit of work and commits before returning the
 * change info, and all three methods run through the base PerformTask.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MOB.Common.Error;
using MILEZO.MOB.Core; 
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.PowerFailures
{
    /// <summary>
    /// 停電修改使用 Controller
    /// </summary>
    public class PowerFailureEditController : CoreController, IFarmActivityEditController<FarmPowerFailure>
    {
        /// <summary>
        /// Source of the readable unit of work for GetData and the writable ones for SetData and
        /// DeleteData.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Performs the reads, updates and deletes and supplies the property lists.
        /// </summary>
        private readonly FarmPowerFailureManager mPowerFailureManager;

        public string Title { get { return Resources.ActivityLogMngtStrings.PowerFailure_Title; } }

        /// <summary>
        /// Not cached; each read repeats the permission check, once for every property in
        /// GetPropertiesWithData.
        /// </summary>
        public bool HasWritePermission { get { return Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.WRITE_FARM_ACTIVITY); } }

        public PowerFailureEditController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            FarmPowerFailureManager powerFailureManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mPowerFailureManager = powerFailureManager;
        }

        /// <summary>
        /// 根據 Id 取得停電
        /// </summary>
        /// <param name="powerFailureId">停電 Id</param>
        public Task<MilezoEventArgs<ModelData<FarmPowerFailure>>> GetData(string powerFailureId)
        {
            return PerformTask("PowerFailureEditController.GetData", ct =>
            {
                // The unit stays open while the result, including its property list, is assembled.
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                {
                    FarmPowerFailure fPowerFailure = mPowerFailureManager.GetData(unitOfWork, powerFailureId);
                    // No match ends the task with a null-object error instead of a model.
                    if (fPowerFailure == null)
                        return PackageTaskNullObjError<ModelData<FarmPowerFailure>>();

                    ModelData<FarmPowerFailure> result = new ModelData<FarmPowerFailure>
                    {
                        Model = fPowerFailure,
                        Properties = GetPropertiesWithData(fPowerFailure)
                    };
                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// 根據屬性資料更新停電
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<FarmPowerFailure> data)
        {
            return PerformTask("PowerFailureEditController.SetData", ct =>
            {
                MobErrorInfo errInfo = data.Validate();
                // Returns the validation error before any unit of work is created.
                if (errInfo != null) return PackageTaskError<MasterChangeInfo>(errInfo);

                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    // Sending only the dirty properties means fields left unchanged in the form
                    // are not part of the update.
                    MasterChangeInfo masterChangeInfo = mPowerFailureManager.UpdateBySelectedFarm(unitOfWork, data.Model.Id,
                        data.GetDirtyProperties()); // 更新目前選取的牧場
                    // An exception from the update skips this line, and the using block disposes
                    // the unit uncommitted.
                    unitOfWork.Commit();

                    return PackageTaskResult(masterChangeInfo);
                }
            });
        }

        /// <summary>
        /// 根據停電 Id 刪除停電
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask("PowerFailureEditController.DeleteData", ct =>
            {
                // There is no validation step and no existence check here; the Id goes straight to
                // the manager.
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    MasterChangeInfo masterChangeInfo = mPowerFailureManager.DeleteBySelectedFarm(unitOfWork, id); // 刪除目前選取的牧場
                    // Reached only after the delete returns normally.
                    unitOfWork.Commit();

                    return PackageTaskResult(masterChangeInfo);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(FarmPowerFailure obj)
        {
            // Each property keeps ReadOnly true if it already had it, and gains it when write
            // permission is missing. For example, without permission every property comes back
            // read-only. ToList applies the changes immediately instead of deferring them to
            // enumeration.
            return mPowerFailureManager.GetPropertyListAndInit(obj).Select((p) =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Explicit interface member that routes cancellation to the inherited CancelAllRequests.
        /// </summary>
        void IFarmActivityEditController<FarmPowerFailure>.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
