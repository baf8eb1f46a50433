/*
 * Backs the alarm view-and-edit screen by loading one farm alarm with its property list, saving
 * changed properties, and deleting alarms. Each operation runs inside PerformTask on the
 * medium-priority scheduler given at construction. Each one opens its own database unit of work
 * and hands the data work to FarmAlarmManager. Saves validate the input first and commit the
 * writable unit before returning the change info. A load whose id matches nothing returns a
 * null-object error.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Alarms
{
    /// <summary>
    ///     <see cref="IFarmActivityEditController{TObj}"/>
    /// </summary>
    public class AlarmEditController : CoreController, IFarmActivityEditController<FarmAlarm>
    {
        /// <summary>
        /// Opens a readable unit for loads and writable units for updates and deletes.
        /// </summary>
        private readonly IDatabaseService mDbService;

        private readonly FarmAlarmManager mAlarmManager;

        #region IFarmActivityEditController
        public string Title => ActivityLogMngtStrings.Alarm_Title;

        /// <summary>
        /// Expression-bodied, so the permission is checked again on every access, including once
        /// per property in GetPropertiesWithData.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY);

        public AlarmEditController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            FarmAlarmManager alarmManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAlarmManager = alarmManager;
        }

        public Task<MilezoEventArgs<ModelData<FarmAlarm>>> GetData(string alarmId)
        {
            return PerformTask("AlarmEditController.GetData", (ct) =>
            {
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                {
                    FarmAlarm alarm = mAlarmManager.GetData(unitOfWork, alarmId);
                    // A missing alarm gives an error result instead of a ModelData with a null
                    // Model.
                    if (alarm == null)
                    {
                        return PackageTaskNullObjError<ModelData<FarmAlarm>>();
                    }

                    var result = new ModelData<FarmAlarm>
                    {
                        Model = alarm
                    };
                    // Properties come from the loaded alarm, with read-only flags adjusted for the
                    // current user's permission.
                    result.Properties = GetPropertiesWithData(alarm);

                    return PackageTaskResult(result);
                }
            });
        }

        public Task<MilezoEventArgs<Data.Sync.Model.Table.MasterChangeInfo>> SetData(ModelData<FarmAlarm> data)
        {
            return PerformTask("AlarmEditController.SetData", (ct) =>
            {
                // Validation runs before any writable unit is opened, so invalid input never
                // reaches the database.
                MobErrorInfo modelValidationError = data.Validate();

                if (modelValidationError != null)
                {
                    return PackageTaskError<Data.Sync.Model.Table.MasterChangeInfo>(modelValidationError);
                }

                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    Data.Sync.Model.Table.MasterChangeInfo result =
                        mAlarmManager.UpdateBySelectedFarm(unitOfWork, data.Model.Id, data.GetDirtyProperties());
                    // Commit runs before packaging, so an exception from Commit means no success
                    // result is returned.
                    unitOfWork.Commit();

                    return PackageTaskResult(result);
                }
            });
        }

        public Task<MilezoEventArgs<Data.Sync.Model.Table.MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask("AlarmEditController.DeleteData", (ct) =>
            {
                using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                {
                    Data.Sync.Model.Table.MasterChangeInfo result = mAlarmManager.DeleteBySelectedFarm(unitOfWork, id);
                    unitOfWork.Commit();

                    return PackageTaskResult(result);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(FarmAlarm obj)
        {
            return mAlarmManager.GetPropertyListAndInit(obj).Select(p =>
            {
                // Permission can only add read-only. A field already read-only stays so, and a
                // writable field becomes read-only when the user lacks write permission.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }
        #endregion

        /// <summary>
        /// The explicit interface implementation forwards to the inherited CancelAllRequests.
        /// </summary>
        void IFarmActivityEditController<FarmAlarm>.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
