/*
 * Shared controller logic for move-in records of any production type. It loads a move-in for
 * editing, leaves building a blank one to subclasses through GetAddData, validates and stores new
 * move-ins, and answers permission and property-change questions for the editing screen.
 * GetEditData and RestoreInstance, like the subclasses' GetAddData, build Properties through
 * GetPropertiesWithData. The read-only flags there depend on IsEditMode and the write permission
 * at that moment. CreateData writes the move-in and one light input per light value of its curve
 * profile in one writable unit of work, and commits only after both.
 */
using MILEZO.MOB.Data.CurveProfiles.LightValues;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties;
using MILEZO.MOB.Data.Productions.LightInputs;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveIns {
    /// <summary>
    /// TData is the move-in entity and TDataManager its farm-scoped manager; subclasses supply
    /// GetAddData with production-specific defaults through InitModel.
    /// </summary>
    public abstract class BaseMoveInController<TData, TDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, IMoveIn, new()
        where TDataManager : MILEZO.MOB.Data.Model.IFarmContextModelManager<TData> {

        /// <summary>
        /// Source of the farm's time zone; "today" in InitModel and Validate is the start of today
        /// in this zone, not in UTC.
        /// </summary>
        protected readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        protected readonly LocationManager mLocationManager;
        /// <summary>
        /// Supplies the selected farm and its parent farm, used to scope loads and new records.
        /// </summary>
        protected readonly ApplicationSettings mAppSettings;
        protected readonly CurveLightValueManager mCurveLightValueManager;
        protected readonly LightInputManager mLightInputManager;

        public BaseMoveInController(ITaskSchedulerProvider schedulerProvider, global::MOB.Common.DB.IDatabaseService dbService, TDataManager manager,
                                    FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager, ApplicationSettings appSettings,
                                    CurveLightValueManager curveLightValueManager, LightInputManager lightInputManager)
            : base(schedulerProvider, dbService, manager) {

            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mLocationManager = locationManager;
            mAppSettings = appSettings;
            mCurveLightValueManager = curveLightValueManager;
            mLightInputManager = lightInputManager;
        }

        /// <summary>
        /// Implemented per production type to build an unsaved move-in for locationId, with its
        /// defaults filled by InitModel.
        /// </summary>
        public abstract Task<MilezoEventArgs<ModelData<TData>>> GetAddData(string locationId);

        public virtual Task<MilezoEventArgs<ModelData<TData>>> GetEditData(string id) {
            // Runs on the task scheduler. The incoming id first goes through FindOtherFarmDataId
            // with the selected and parent farm, and GetData loads the id that call returns.
            var task = PerformTask<MilezoEventArgs<ModelData<TData>>>("BaseMoveInAddController.GetEditData", (ct) => {

                //Get Data
                using (var readableDb = mDbService.CreateReadable()) {

                    var manager = mManager;
                    var loadId = manager.FindOtherFarmDataId(readableDb,
                                                                mAppSettings.SelectedFarm,
                                                                mAppSettings.SelectedParentFarm,
                                                                id);
                    var data = manager.GetData(readableDb, loadId);

                    //Get ModelData with Properties.
                    var modelData = new ModelData<TData>() { Model = data };
                    // Properties come from the loaded entity, filtered according to the current
                    // IsEditMode.
                    modelData.Properties = GetPropertiesWithData(data);

                    return PackageTaskResult<ModelData<TData>>(modelData);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
            return task;
        }

        public string SaveInstanceState(ModelData<TData> data) {
            return data.Serialize();
        }

        /// <summary>
        /// The restored Properties are replaced by ones rebuilt from the model, so their flags
        /// follow IsEditMode and permission at restore time rather than at save time.
        /// </summary>
        public ModelData<TData> RestoreInstance(string value) {
            var data = value.Deserialize<ModelData<TData>>();
            data.Properties = GetPropertiesWithData(data.Model);
            return data;
        }

        /// <summary>
        /// Picks the filter in GetPropertiesWithData: true keeps only the listed fields editable;
        /// false keeps the manager's flags unless write permission is missing.
        /// </summary>
        public bool IsEditMode { get; set; }

        public string Title {
            get { return ProductionsStrings.MoveIn_Title; }
        }

        public virtual bool HasWritePermission {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN); }
        }

        /// <summary>
        /// A record on a BFN-connected location cannot be deleted even with write permission; for
        /// null data only the write permission counts, since IsBFNIntegrated returns false.
        /// </summary>
        public virtual bool HasDeletePermission(TData data) {
            return HasWritePermission && !IsBFNIntegrated(data);
        }

        #region Business Model
        /// <summary>
        /// Opens its own readable unit of work on each call and asks whether the move-in's location
        /// has a BFN connection.
        /// </summary>
        public bool IsBFNIntegrated(TData data) {
            if (data == null) {
                return false;
            }
            using (var readableDb = mDbService.CreateReadable()) {
                return mLocationManager.IsLocationHasBFNConnect(readableDb, data.LocationId);
            }
        }


        public bool IsSyncFromBFN(TData data) {
            // Null-safe: for a null record the lifted comparison of null with 2 is false.
            return data?.SourceType == 2;
        }


        /// <summary>
        /// Marks the changed property dirty and returns ids of other properties the caller should
        /// refresh. A move-in date change recomputes the target move-out date and marks it dirty. A
        /// target date change asks for Plan Batch Days to be refreshed without marking it dirty. A
        /// Plan Batch Days change marks the target date dirty and asks for its refresh. Any other
        /// id returns an empty list.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data) {
            var ret = new List<string>();
            data.SetDirty(propertyMetaId);
            if (propertyMetaId == MoveInDateProperty.METADATA_ID) {
                var moveinDateProp = data.GetProperty<MoveInDateProperty<TData>>(MoveInDateProperty.METADATA_ID);
                var targetMoveOutDateProp = data.GetProperty<TargetMoveOutDateProperty<TData>>(TargetMoveOutDateProperty.METADATA_ID);

                // If either property is absent, nothing is recomputed and the returned list stays
                // empty.
                if (moveinDateProp != null && targetMoveOutDateProp != null) {
                    //Recalculate target move out date and days.
                    targetMoveOutDateProp.UpdateWhenMoveInDateUpdated(moveinDateProp.TzDateTimeValue.Value);
                    data.SetDirty(TargetMoveOutDateProperty.METADATA_ID);
                    ret.Add(TargetMoveOutDateProperty.METADATA_ID);
                }
            } else if (propertyMetaId == TargetMoveOutDateProperty.METADATA_ID) {
                ret.Add(PlanBatchDaysProperty.METADATA_ID);
            } else if (propertyMetaId == PlanBatchDaysProperty.METADATA_ID) {
                data.SetDirty(TargetMoveOutDateProperty.METADATA_ID);
                ret.Add(TargetMoveOutDateProperty.METADATA_ID);
            }
            return ret;
        }
        #endregion

        #region By Sub-Class

        /// <summary>
        /// Fills a new move-in with defaults for today in the farm time zone. Example: with
        /// defaultMoveOutDays 30, TargetMoveOutTick lands 30 days after the farm-local start of
        /// today and PlanBatchDays is 30, so both describe the same span. string.Format puts
        /// today's short date wherever newName has {0}.
        /// </summary>
        protected void InitModel(global::MOB.Common.DB.DatabaseUnitOfWork readableDb, IMoveIn model, string locationId, int defaultMoveOutDays, MILEZO.Shared.Core.Enums.ProductionType prodType, string newName) {
            var startOfToday = global::MOB.Common.Data.Helper.DateTimeHelper.StartOfToday(mFarmTimeZoneHelper.FarmTimeZoneInfo);
            //Reset fields' values except SourceId & SourceType.
            model.Name = string.Format(newName, global::MOB.Common.Data.Helper.DateTimeHelper.GetDateString(startOfToday, null, "d"));
            model.FarmId = mAppSettings.SelectedFarm;
            model.LocationId = locationId;
            // The move-in time is the current UTC instant, while the target move-out is counted
            // from the start of the farm-local day.
            model.MoveInTick = DateTime.UtcNow.Ticks;
            model.MoveInAge = 0;
            model.ReferenceFactor = 0;
            model.TargetMoveOutTick = startOfToday.AddDays(defaultMoveOutDays).Ticks;
            model.PlanBatchDays = defaultMoveOutDays;
        }

        #endregion

        public override Task<MilezoEventArgs> CreateData(ModelData<TData> data) {


            // Validation runs in the same writable unit of work as the inserts; an error returns
            // before anything is written or committed.
            var task = PerformTask<MilezoEventArgs>("BaseMoveInController.CreateData", ct => {
                MobErrorInfo error;
                using (var db = mDbService.CreateWritable(true)) {
                    //Validate the farm has primary sensor, barn name, gender.
                    error = Validate(db, data);
                    if (error != null) {
                        return PackageTaskError(error);
                    }

                    TDataManager manager = mManager;
                    // The move-in is created before the light inputs because each of them copies
                    // its Id.
                    manager.CreateBySelectedFarm(db, data.Model);

                    // Light values of the chosen curve profile; an empty result skips the light
                    // input step, but the move-in is still committed.
                    var curveItemList = mCurveLightValueManager.GetDataByProfileQuery(db, data.Model.CurveProfileId).ToList();

                    //Save the light inputs of the curve linked to this move-in.
                    if (curveItemList != null && curveItemList.Count > 0) {
                        var curveInputListToSave = new List<LightInput>();

                        // One LightInput per light value, copying its day, start, end and
                        // intensity and tying it to the move-in and its location; a profile with 3
                        // values yields 3 inputs saved in one call.
                        foreach (var curveInput in curveItemList) {
                            var newInput = new LightInput();

                            newInput.MoveInId = data.Model.Id;
                            newInput.LocationId = data.Model.LocationId;
                            newInput.Batchday = curveInput.Day;
                            newInput.StartTime = curveInput.StartTime;
                            newInput.EndTime = curveInput.EndTime;
                            newInput.Intensity = curveInput.Intensity;

                            curveInputListToSave.Add(newInput);
                        }

                        mLightInputManager.CreateBySelectedFarm(db, curveInputListToSave);

                    }

                    // One commit covers both the move-in and its light inputs.
                    db.Commit();
                    return Task.FromResult(new MilezoEventArgs());
                }
            }, null, TaskCreationOptions.DenyChildAttach);
            return task;
        }

        /// <summary>
        /// Runs the model's own property validation first and returns its error unchanged. Then,
        /// only if the move-in date was edited, it rejects a move-in earlier than seven days before
        /// the farm-local start of today. Example: with today starting at 00:00 farm time, a
        /// move-in at 00:00 seven days earlier passes, and one a minute before fails.
        /// </summary>
        protected override MobErrorInfo Validate(DatabaseUnitOfWork readableDb, ModelData<TData> data) {
            var error = data.Validate();
            if (error != null) {
                return error;
            }

            if (data.IsDirty(MoveInDateProperty.METADATA_ID)) {
                var tzInfo = mFarmTimeZoneHelper.FarmTimeZoneInfo;
                var today = global::MOB.Common.Data.Helper.DateTimeHelper.StartOfToday(tzInfo);
                var minDate = today.AddDays(-7);
                // The bound is converted to UTC ticks so it compares with MoveInTick, which
                // InitModel fills from DateTime.UtcNow.
                var utcMinDateTicks = mFarmTimeZoneHelper.ConvertTimeToUtc(minDate, tzInfo).Ticks;
                if (data.Model.MoveInTick < utcMinDateTicks) {
                    // The message names the property by its display name, or by an empty name if
                    // the property is absent.
                    var propName = string.Empty;
                    var prop = data.GetProperty(MoveInDateProperty.METADATA_ID);
                    if (prop != null) {
                        propName = prop.Metadata.DisplayName;
                    }

                    error = new ProductionsErrorHelper().GetMobErrorInfo(DataErrorCode.PropertyOutOfRange);
                    error.Message = string.Format(ProductionsStrings.MoveInDatePropertyOutOfRange, propName);
                    return error;

                }
            }

            return null;
        }

        /// <summary>
        /// Builds the properties from the manager. When editing, only the fields listed in
        /// SetPropertiesAddWithData stay editable; when adding, every field is editable with write
        /// permission.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData data) {
            // The cast gives the conditional operator a delegate type, since two bare method
            // groups have no common type.
            return mManager.GetPropertyListAndInit(data).Select(IsEditMode ? (Func<IObjProperty, IObjProperty>)SetPropertiesAddWithData : SetPropertiesEditWithData).ToList();
        }

        #region IActivityControllerEditParent

        #region Filter

        /// <summary>
        ///     Only Name, Target Move Out Date, Plan Batch Days, Curve Profile, Reference Factor, Animal Supplier,
        ///     Delivery Note No and Parent Batch Number are editable, and only with permission WRITE_MOVE_IN.
        /// </summary>
        private IObjProperty SetPropertiesAddWithData(IObjProperty p) {
            // && binds tighter than ||, so the flag is true when the id is outside the list or
            // write permission is missing.
            p.Metadata.ReadOnly = p.Metadata.Id != NameProperty.METADATA_ID
                                  && p.Metadata.Id != TargetMoveOutDateProperty.METADATA_ID
                                  && p.Metadata.Id != PlanBatchDaysProperty.METADATA_ID
                                  && p.Metadata.Id != CurveProfileProperty.METADATA_ID
                                  && p.Metadata.Id != ReferenceFactorProperty.METADATA_ID
                                  && p.Metadata.Id != AnimalSupplierProperty.METADATA_ID
                                  && p.Metadata.Id != DeliveryNoteNoProperty.METADATA_ID
                                  && p.Metadata.Id != ParentBatchNumberProperty.METADATA_ID
                                  || !HasWritePermission;
            return p;
        }

        private IObjProperty SetPropertiesEditWithData(IObjProperty p) {
            // Keeps any read-only flag the manager set and forces every field read-only without
            // write permission.
            p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
            return p;
        }
        #endregion
        #endregion
    }
}
