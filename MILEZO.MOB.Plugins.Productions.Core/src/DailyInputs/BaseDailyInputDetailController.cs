/*
 * Base class for create, update and delete of one type of daily production input, each run through
 * PerformTask against a writable database from mDbService. Create and update first call Validate,
 * which can be overridden, and commit only when it returns null. A validation error is packaged
 * and returned before Commit, so the manager's change is not committed. The permission members all
 * check the same broiler daily input write permission, and subclasses can override them.
 */
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Helper;
using MOB.Common.Data.Helper;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MILEZO.MOB.Plugins.Productions.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs
{
    /// <summary>
    /// TData is the model being edited. TDataManager applies its changes scoped to the selected
    /// farm and returns a MasterChangeInfo describing them.
    /// </summary>
    public abstract class BaseDailyInputDetailController<TData, TDataManager> : CoreController
        where TData : class, IProductionDailyInputModel, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        #region Fields

        protected readonly IDatabaseService mDbService;
        protected readonly TDataManager mManager;
        protected readonly FarmTimeZoneHelper mTimezoneHelper;

        #endregion

        #region Property

        /// <summary>
        /// Add, edit and delete share one permission. The edit and delete checks also return false
        /// when no record is given.
        /// </summary>
        public virtual bool HasAddPermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_DAILY_INPUT);

        public virtual bool HasEditPermission(TData data) => data != null && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_DAILY_INPUT);

        public virtual bool HasDeletePermission(TData data) => data != null && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_DAILY_INPUT);

        #endregion

        /// <summary>
        /// Stores the services shared by the subclasses and passes the medium priority scheduler to
        /// CoreController.
        /// </summary>
        public BaseDailyInputDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager manager, FarmTimeZoneHelper timezoneHelper)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mManager = manager;
            this.mTimezoneHelper = timezoneHelper;
        }

        #region Public Methods (callable from UI Layer)

        /// <summary>
        /// Validation and the insert share one writable unit of work. Only a null result from
        /// Validate leads to CreateBySelectedFarm and Commit. Otherwise the caller gets the
        /// packaged error and no result.
        /// </summary>
        public virtual Task<MilezoEventArgs<MasterChangeInfo>> CreateData(ModelData<TData> data, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseDailyInputController.CreateData", ct =>
            {
                MobErrorInfo errorInfo;
                MasterChangeInfo result;

                using (var db = mDbService.CreateWritable())
                {
                    errorInfo = Validate(db, data, prodData, batchDay);
                    if (errorInfo != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(errorInfo);
                    }
                    result = mManager.CreateBySelectedFarm(db, data.Model);
                    db.Commit();

                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// Follows the same steps as CreateData, but sends only the dirty properties of the model
        /// data to the manager. The record is looked up by data.Model.Id.
        /// </summary>
        public virtual Task<MilezoEventArgs<MasterChangeInfo>> UpdateData(ModelData<TData> data, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseDailyInputController.UpdateData", ct =>
            {
                MobErrorInfo errorInfo;
                MasterChangeInfo result;

                using (var db = mDbService.CreateWritable())
                {
                    errorInfo = Validate(db, data, prodData, batchDay);
                    if (errorInfo != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(errorInfo);
                    }
                    result = mManager.UpdateBySelectedFarm(db, data.Model.Id, data.GetDirtyProperties());
                    db.Commit();

                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// Deletes by id with no validation and no permission check of its own. Callers are
        /// expected to check HasDeletePermission first.
        /// </summary>
        public virtual Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask("BaseDeadBirdAddController.DeleteData", ct =>
            {
                using (var db = mDbService.CreateWritable())
                {
                    var result = this.mManager.DeleteBySelectedFarm(db, id);
                    db.Commit();

                    return PackageTaskResult(result);
                }
            });
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Looks for the first property whose metadata Id matches. It returns null when none
        /// matches or when that property is not a TProp.
        /// </summary>
        protected TProp FindProperty<TProp>(string id, List<IObjProperty> properties)
            where TProp : class
        {
            return properties.FirstOrDefault(i => i.Metadata.Id == id) as TProp;
        }

        /// <summary>
        /// The date rule applies only on the move-in batch day. An activity earlier than
        /// RootActivityTick is rejected with a Confirmation-type error that shows that earliest
        /// time in the farm time zone. Any other case falls through to the model data's own
        /// Validate.
        /// </summary>
        protected virtual MobErrorInfo Validate(DatabaseUnitOfWork readableDb, ModelData<TData> data, ProductionData prodData, int batchDay)
        {
            if (batchDay == prodData.MoveInAge
                && data.Model.ActivityTick < prodData.RootActivityTick)
            {
                string minDateTimeString = DateTimeHelper.GetTimeString(DateTimeHelper.ToDateTimeInTimeZone(prodData.RootActivityTick, mTimezoneHelper.FarmTimeZoneInfo));
                ProductionsErrorCode errRes = ProductionsErrorCode.None;
                string errMsg = string.Empty;

                // When the root activity is the move-in itself, the move-in message is used.
                // Otherwise the later move message is used. Both messages share the same formatted
                // earliest time.
                if (prodData.RootActivityTick == prodData.MoveInTick)
                {
                    errRes = ProductionsErrorCode.DateTimeEarlierThanMoveInError;
                    errMsg = string.Format(ProductionsStrings.DateTimeEarlierThanMoveInError, minDateTimeString);
                }
                else
                {
                    errRes = ProductionsErrorCode.DateTimeEarlierThanMoveError;
                    errMsg = string.Format(ProductionsStrings.DateTimeEarlierThanMoveError, minDateTimeString);
                }

                var errorInfo = new ProductionsErrorHelper().GetMobErrorInfo(errRes, MobErrorType.Confirmation);
                errorInfo.Message = errMsg;
                return errorInfo;
            }

            return data.Validate();
        }

        #endregion
    }
}
