/*
 * Prepares and saves a new hardware issue record for a farm. GetData creates an in-memory record
 * stamped with the farm Id and the current UTC tick count. It returns that record together with
 * the manager's property list, locking each property when the user cannot write farm activities.
 * SetData rejects data that fails validation, then creates the record through the manager in a
 * writable unit of work and commits it. Each call is wrapped in the base PerformTask, which turns
 * the outcome into a packaged result or error.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MOB.Common.Error;
using MILEZO.MOB.Core; 
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.HardwareIssues
{
    /// <summary>
    /// 硬體問題新增使用 Controller
    /// </summary>
    public class HardwareIssueAddController : CoreController, IFarmActivityAddController<FarmHardwareIssue>
    {
        /// <summary>
        /// Used only by SetData to open the writable unit of work.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Supplies the property list for a record and performs the create.
        /// </summary>
        private readonly FarmHardwareIssueManager mHardwareIssueManager;

        public string Title { get { return Resources.ActivityLogMngtStrings.HardwareIssue_Title; } }

        /// <summary>
        /// Looked up again on each read; a user without write permission gets an entirely read-only
        /// property list.
        /// </summary>
        public bool HasWritePermission { get { return Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.WRITE_FARM_ACTIVITY); } }

        public HardwareIssueAddController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, 
            FarmHardwareIssueManager hardwareIssueManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mHardwareIssueManager = hardwareIssueManager;
        }

        /// <summary>
        /// 根據傳入牧場編號取得 預設硬體問題紀錄資料
        /// </summary>
        /// <param name="farmId">牧場編號</param>
        public Task<MilezoEventArgs<ModelData<FarmHardwareIssue>>> GetData(string farmId)
        {
            return PerformTask("HardwareIssueAddController.GetData", ct =>
            {
                // The default record exists only in memory and has no database round trip. The
                // farm Id given here seeds the model shown to the user.
                FarmHardwareIssue fHardwareIssue = new FarmHardwareIssue
                {
                    FarmId = farmId,
                    ActivityTick = DateTime.UtcNow.Ticks
                };

                ModelData<FarmHardwareIssue> result = new ModelData<FarmHardwareIssue>
                {
                    Model = fHardwareIssue,
                    Properties = GetPropertiesWithData(fHardwareIssue)
                };
                return PackageTaskResult(result);
            });
        }

        /// <summary>
        /// 根據屬性資料新增硬體問題紀錄
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<FarmHardwareIssue> data)
        {
            return PerformTask("HardwareIssueController.SetData", ct =>
            {
                MobErrorInfo errInfo = data.Validate();
                // A failed validation ends the task with its error before the database is touched.
                if (errInfo != null) return PackageTaskError<MasterChangeInfo>(errInfo);

                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    MasterChangeInfo masterChangeInfo = mHardwareIssueManager.CreateBySelectedFarm(unitOfWork, data.Model); // 新增之牧場 FarmId 設為目前選取的牧場
                    // Reached only when the create call returns normally; if it throws, the unit
                    // is disposed uncommitted.
                    unitOfWork.Commit();

                    return PackageTaskResult(masterChangeInfo);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(FarmHardwareIssue obj)
        {
            // Each property's ReadOnly becomes true if it already was or if write permission is
            // missing. With permission, every flag is left as the manager set it. ToList makes
            // these changes happen before the method returns, not later on enumeration.
            return mHardwareIssueManager.GetPropertyListAndInit(obj).Select((p) =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Explicit interface member that forwards to the inherited CancelAllRequests.
        /// </summary>
        void IFarmActivityAddController<FarmHardwareIssue>.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
