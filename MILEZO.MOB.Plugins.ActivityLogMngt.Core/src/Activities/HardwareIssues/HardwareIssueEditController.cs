/*
 * Loads, updates and deletes an existing hardware issue record. GetData reads the record by Id in
 * a readable unit of work and returns it with a property list, locking properties when write
 * permission is missing. It returns a null-object error if no record matches. SetData validates
 * the edited data and sends only the changed properties, keyed by the model's Id, to the manager.
 * DeleteData removes a record by Id. Both writes happen in one writable unit of work that is
 * committed before the change info is returned. Every call runs through the base PerformTask.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MOB.Common.Error;
using MILEZO.MOB.Core; 
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.HardwareIssues
{
    /// <summary>
    /// 硬體問題修改使用 Controller
    /// </summary>
    public class HardwareIssueEditController : CoreController, IFarmActivityEditController<FarmHardwareIssue>
    {
        /// <summary>
        /// Opens a readable unit of work for GetData and writable ones for SetData and DeleteData.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Reads, updates and deletes the records and builds their property lists.
        /// </summary>
        private readonly FarmHardwareIssueManager mHardwareIssueManager;

        public string Title { get { return Resources.ActivityLogMngtStrings.HardwareIssue_Title; } }

        /// <summary>
        /// Evaluated on every access; read once per property while the list is built.
        /// </summary>
        public bool HasWritePermission { get { return Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.WRITE_FARM_ACTIVITY); } }

        public HardwareIssueEditController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            FarmHardwareIssueManager hardwareIssueManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mHardwareIssueManager = hardwareIssueManager;
        }

        /// <summary>
        /// 根據 Id 取得硬體問題紀錄
        /// </summary>
        /// <param name="hardwareIssueId">硬體問題紀錄 Id</param>
        public Task<MilezoEventArgs<ModelData<FarmHardwareIssue>>> GetData(string hardwareIssueId)
        {
            return PerformTask("HardwareIssueEditController.GetData", ct =>
            {
                // The property list is built while this unit is still open, though
                // GetPropertiesWithData itself does not use the unit.
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                {
                    FarmHardwareIssue fHardwareIssue = mHardwareIssueManager.GetData(unitOfWork, hardwareIssueId);
                    // A missing record becomes a null-object error rather than a result with an
                    // empty model.
                    if (fHardwareIssue == null)
                        return PackageTaskNullObjError<ModelData<FarmHardwareIssue>>();

                    ModelData<FarmHardwareIssue> result = new ModelData<FarmHardwareIssue>
                    {
                        Model = fHardwareIssue,
                        Properties = GetPropertiesWithData(fHardwareIssue)
                    };
                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// 根據屬性資料更新硬體問題紀錄
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<FarmHardwareIssue> data)
        {
            return PerformTask("HardwareIssueEditController.SetData", ct =>
            {
                // Validation runs before any database work, so invalid data leaves the stored
                // record untouched.
                MobErrorInfo errInfo = data.Validate();
                if (errInfo != null) return PackageTaskError<MasterChangeInfo>(errInfo);

                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    // Only the Id and the dirty properties reach the manager, so values the user
                    // did not change are not sent for update.
                    MasterChangeInfo masterChangeInfo = mHardwareIssueManager.UpdateBySelectedFarm(unitOfWork, data.Model.Id, 
                        data.GetDirtyProperties()); // 更新目前選取的牧場
                    // Skipped if the update throws, so the unit is disposed without a commit.
                    unitOfWork.Commit();

                    return PackageTaskResult(masterChangeInfo);
                }
            });
        }

        /// <summary>
        /// 根據硬體問題紀錄 Id 刪除資料
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask("HardwareIssueEditController.DeleteData", ct =>
            {
                // DeleteData performs no validation and no existence check of its own before
                // calling the manager.
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    MasterChangeInfo masterChangeInfo = mHardwareIssueManager.DeleteBySelectedFarm(unitOfWork, id); // 刪除目前選取的牧場
                    // Commit comes after the delete, so a failing delete never reaches it.
                    unitOfWork.Commit();

                    return PackageTaskResult(masterChangeInfo);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(FarmHardwareIssue obj)
        {
            // A property ends up read-only when it already was or when write permission is
            // missing. ToList runs the lazy Select at once, so the returned list already carries
            // the final flags.
            return mHardwareIssueManager.GetPropertyListAndInit(obj).Select((p) =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Forwards the interface's cancel request to the CancelAllRequests inherited from the base
        /// controller.
        /// </summary>
        void IFarmActivityEditController<FarmHardwareIssue>.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
