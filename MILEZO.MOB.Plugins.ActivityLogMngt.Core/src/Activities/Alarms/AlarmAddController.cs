/*
 * Prepares and saves a new farm alarm. GetData builds an unsaved alarm that carries the given farm
 * Id and the current UTC time. It pairs that alarm with a property list, and each property turns
 * read-only when the user lacks write permission. SetData validates that pair, writes it through
 * the alarm manager inside one writable unit of work, and commits before returning the change
 * info. Both methods run their work through the base PerformTask and hand back a packaged result
 * or error.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MOB.Common.Error;
using MILEZO.MOB.Core; 
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Alarms
{
    /// <summary>
    /// 警報新增使用 Controller
    /// </summary>
    public class AlarmAddController : CoreController, IFarmActivityAddController<FarmAlarm>
    {
        /// <summary>
        /// Opens the writable unit of work that SetData saves through.
        /// </summary>
        private readonly IDatabaseService mDbService;
        private readonly FarmAlarmManager mAlarmManager;

        public string Title { get { return Resources.ActivityLogMngtStrings.Alarm_Title; } }

        /// <summary>
        /// Re-evaluated on every read, not cached, so GetPropertiesWithData checks it once for each
        /// property it visits.
        /// </summary>
        public bool HasWritePermission { get { return Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.WRITE_FARM_ACTIVITY); } }

        public AlarmAddController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, 
            FarmAlarmManager alarmManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAlarmManager = alarmManager;
        }

        /// <summary>
        /// 根據傳入牧場編號取得 預設警報資料
        /// </summary>
        /// <param name="farmId">牧場編號</param>
        public Task<MilezoEventArgs<ModelData<FarmAlarm>>> GetData(string farmId)
        {
            return PerformTask("AlarmAddController.GetData", ct =>
            {
                // Nothing is read from or written to the database here; the model lives only in
                // memory until SetData is called. ActivityTick holds DateTime ticks, which are
                // 100-nanosecond steps, taken in UTC.
                FarmAlarm fAlarm = new FarmAlarm
                {
                    FarmId = farmId,
                    ActivityTick = DateTime.UtcNow.Ticks
                };

                ModelData<FarmAlarm> result = new ModelData<FarmAlarm>
                {
                    Model = fAlarm,
                    Properties = GetPropertiesWithData(fAlarm)
                };
                return PackageTaskResult(result);
            });
        }

        /// <summary>
        /// 根據屬性資料新增警報
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<FarmAlarm> data)
        {
            return PerformTask("AlarmController.SetData", ct =>
            {
                MobErrorInfo errInfo = data.Validate();
                // Invalid input returns here, before any unit of work is opened, so nothing is
                // written.
                if (errInfo != null) return PackageTaskError<MasterChangeInfo>(errInfo);

                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    MasterChangeInfo masterChangeInfo = mAlarmManager.CreateBySelectedFarm(unitOfWork, data.Model); // 新增之牧場 FarmId 設為目前選取的牧場
                    // Commit follows the create call, so an exception from the manager skips it
                    // and the unit is disposed by the using block without being committed.
                    unitOfWork.Commit();

                    return PackageTaskResult(masterChangeInfo);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(FarmAlarm obj)
        {
            // ToList forces the lazy Select to run now, so every ReadOnly flag is set before the
            // list is returned. A property that is already read-only stays read-only; any other
            // property becomes read-only only when write permission is missing.
            return mAlarmManager.GetPropertyListAndInit(obj).Select((p) =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Lets callers that hold the interface reach the CancelAllRequests inherited from the base
        /// controller.
        /// </summary>
        void IFarmActivityAddController<FarmAlarm>.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
