/*
 * Serves a dead-bird daily input screen for one production and batch day: it builds add and edit
 * forms, lists that day's records, and validates and saves them. GetAddData and GetEditData load a
 * model, attach bird counts and the hidden dead-reason ids, and then GetPropertiesWithData turns
 * the model into UI properties. Those properties are made read-only when editing is blocked or the
 * daily limit is reached, and show either general or by-reason fields. While the user edits,
 * HandleOnPropertyChanged clears or moves counts and marks fields dirty, and UpdateData saves only
 * the dirty fields. Subclasses supply daily goals through InitDataDailyGoals.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Plugins.ProductionMgmt;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait
{
    /// <summary>
    /// TData must have a parameterless constructor because InitModel creates new records with new
    /// TData(). The class also implements IDailyInputListController, so one instance serves both
    /// the list view and the detail form.
    /// </summary>
    public abstract class BaseDeadBirdDetailController<TData, TDataManager> : BaseDailyInputDetailController<TData, TDataManager>, IDailyInputListController
                            where TData : class, IDeadBird, new()
                            where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        /// <summary>
        /// Supplies the batch-day start, end and current-time ticks and the bird counts at a tick.
        /// Every add, edit and list query gets its date window from this helper.
        /// </summary>
        protected readonly ProductionsHelper mProductionHelper;
        /// <summary>
        /// Read for the ids of dead-reason fields that are configured as hidden. In by-reason mode,
        /// UpdatePropsVisibility hides any reason whose id is in that list.
        /// </summary>
        protected readonly UiSettingManager mUiSettingManager;
        /// <summary>
        /// Used only by IsBFNIntegrated to check whether a record's location has a BFN connection.
        /// </summary>
        protected readonly LocationManager mLocationManager;

        /// <summary>
        /// Fills the shared daily-input title format with the dead-bird section title and the batch
        /// day number.
        /// </summary>
        public virtual string GetTitle(int batchDay)
        {
            return string.Format(ProductionsStrings.DailyInput_Title, ProductionsStrings.DailyInput_DeadBird_Title, batchDay);
        }


        /// <summary>
        /// A record is locked only when both conditions hold: its location has a BFN connection and
        /// its SourceType is BFN. Records created locally stay editable at a connected location,
        /// subject to the base class check. A null record is never editable.
        /// </summary>
        public override bool HasEditPermission(TData data)
        {
            // IsBFNIntegrated opens its own readable unit of work on each call, so every
            // permission check reads the database once.
            return data != null && ((!IsBFNIntegrated(data) || !IsSyncFromBFN(data)) && base.HasEditPermission(data));
        }

        /// <summary>
        /// Uses the same lock rule as HasEditPermission: a null record, or a BFN-sourced record at
        /// a BFN-connected location, cannot be deleted.
        /// </summary>
        public override bool HasDeletePermission(TData data)
        {
            return data != null && ((!IsBFNIntegrated(data) || !IsSyncFromBFN(data)) && base.HasDeletePermission(data));
        }

        protected BaseDeadBirdDetailController(ITaskSchedulerProvider schedulerProvider,
                                               IDatabaseService dbService,
                                               TDataManager manager,
                                               ProductionsHelper productionHelper,
                                               UiSettingManager uiSettingManager,
                                               LocationManager locationManager,
                                               FarmTimeZoneHelper timezoneHelper
                                               ) : base(schedulerProvider, dbService, manager, timezoneHelper)

        {
            mProductionHelper = productionHelper;
            mUiSettingManager = uiSettingManager;
            mLocationManager = locationManager;
        }

        /// <summary>
        /// Builds the form for a new record. It makes a fresh model, counts the records already
        /// stored in the batch day's tick window, and fills in the bird counts and daily goals. All
        /// reads share one readable unit of work.
        /// </summary>
        public virtual Task<MilezoEventArgs<DeadBirdData<TData>>> GetAddData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseDeadBirdDetailController.GetAddData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {


                    // InitModel runs before the tick window is computed, but it uses its own
                    // current-time tick for ActivityTick, not the day's start or end tick.
                    var data = InitModel(prodData, batchDay);
                    // The from and to ticks bound the batch day. The end tick is also the point at
                    // which the bird count is taken.
                    var fromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);


                    //check is max reach
                    var todayCount = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, fromTick, toTick).Count();

                    // IsMaxReach must be set before GetPropertiesWithData runs, because that
                    // method reads it to make every field read-only. For example, if the day
                    // already holds as many records as MAX_DAILY_INPUT_PER_DAY, the new form opens
                    // locked.
                    var dataResult = new DeadBirdData<TData>();
                    dataResult.IsMaxReach = todayCount >= AppConstants.MAX_DAILY_INPUT_PER_DAY;
                    dataResult.HideDeadReasonMetadataIds = mUiSettingManager.GetHideDeadReasonMetadataId(readableDb);
                    dataResult.BirdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, toTick);
                    dataResult.ModelData.Model = data;
                    // HideDeadReasonMetadataIds must be assigned before this call, because
                    // UpdatePropsVisibility inside it uses that list to choose which reason fields
                    // to show.
                    dataResult.ModelData.Properties = GetPropertiesWithData(dataResult);
                    InitDataDailyGoals(readableDb, dataResult, prodData, batchDay);
                    return PackageTaskResult(dataResult);
                }
            });
        }

        /// <summary>
        /// Loads an existing record by id for editing. If no record has that id, it returns the
        /// null-object error instead of a form. This method does not set IsMaxReach, so only
        /// permissions and existing metadata decide whether the edit form is read-only.
        /// </summary>
        public virtual Task<MilezoEventArgs<DeadBirdData<TData>>> GetEditData(string id, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseDeadBirdDetailController.GetEditData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var data = mManager.GetData(readableDb, id);
                    if (data == null)
                    {
                        return PackageTaskNullObjError<DeadBirdData<TData>>();
                    }

                    var toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    // The count is taken at the end of the batch day, which already reflects this
                    // record's deaths. The switch below adds the record's own TotalDeath back to
                    // the matching gender. For example, Male 1000 with a record of 5 male deaths
                    // gives 1005. Gender values other than Male and Female leave both counts
                    // unchanged, and a null TotalDeath adds 0.
                    var birdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, toTick);
                    switch (data.Gender)
                    {
                        case (int)Gender.Male:
                            birdCount.Male += (int)data.TotalDeath.GetValueOrDefault();
                            break;
                        case (int)Gender.Female:
                            birdCount.Female += (int)data.TotalDeath.GetValueOrDefault();
                            break;
                    }


                    var dataResult = new DeadBirdData<TData>();
                    dataResult.BirdCount = birdCount;
                    dataResult.HideDeadReasonMetadataIds = mUiSettingManager.GetHideDeadReasonMetadataId(readableDb);
                    dataResult.ModelData.Model = data;
                    dataResult.ModelData.Properties = GetPropertiesWithData(dataResult);
                    InitDataDailyGoals(readableDb, dataResult, prodData, batchDay);
                    return PackageTaskResult(dataResult);
                }
            });
        }

        /// <summary>
        /// Returns the list rows for every record in the batch day's tick window. The task name
        /// passed here is "GetData", not "GetListData".
        /// </summary>
        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseDeadBirdDetailController.GetData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var fromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    return Task.FromResult(CreateListResult(readableDb, prodData, fromTick, toTick));
                }
            });
        }

        /// <summary>
        /// Builds one row per stored record. The main label is the formatted total death count and
        /// the right label is the formatted activity time. Two property objects are created once
        /// and pointed at each item in turn, so Obj must be set before Initialize on every pass or
        /// a row would show the previous record's values. An empty range gives an empty list, not
        /// null.
        /// </summary>
        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(DatabaseUnitOfWork readableDb, ProductionData prodData, long fromTick, long toTick)
        {
            var result = new MilezoEventArgs<List<DailyInputRecordData>>();

            var list = mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);

            var dataList = new List<DailyInputRecordData>();

            var totalDeathCountProp = new TotalDeathCountProperty<TData>();
            var activityTickProp = new ActivityTickProperty<TData>(mTimezoneHelper);

            foreach (var item in list)
            {
                var data = new DailyInputRecordData();
                data.DailyInputID = item.Id;
                HandleGenderRecordList(data, item);

                totalDeathCountProp.Obj = item;
                totalDeathCountProp.Initialize();
                data.MainLabel = totalDeathCountProp.GetDisplay();


                activityTickProp.Obj = item;
                activityTickProp.Initialize();
                data.RightLabel = activityTickProp.GetDisplay();
                dataList.Add(data);
            }

            result.Data = dataList;

            return result;
        }

        /// <summary>
        /// Each subclass fills the daily goal fields of the result. It is called last in both
        /// GetAddData and GetEditData, after the properties are built, using the same readable unit
        /// of work.
        /// </summary>
        protected abstract void InitDataDailyGoals(DatabaseUnitOfWork readableDb, DeadBirdData<TData> data, ProductionData prodData, int batchDay);

        /// <summary>
        /// Creates an unsaved model tied to the production's location and move-in. Its activity
        /// time is the current time placed within the chosen batch day. InputByReason starts false,
        /// so a new form opens in general-count mode.
        /// </summary>
        protected virtual TData InitModel(ProductionData prodData, int batchDay)
        {
            var data = new TData();
            data.LocationId = prodData.LocationId;
            // New records are marked as local (FarmBookPro) entries; only records with a BFN source
            // are locked by the permission checks.
            data.SourceType = (int)SourceType.FarmBookPro;
            data.MoveInId = prodData.MoveInId;
            data.ActivityTick = mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay);
            data.InputByReason = false;
            return data;
        }

        /// <summary>
        /// Maps the stored gender code to a list icon name: 0, 1 and 2 select an icon, and any
        /// other value clears it. The code compares raw integers here, while GetEditData uses the
        /// Gender enum.
        /// </summary>
        protected virtual void HandleGenderRecordList(DailyInputRecordData data, TData obj)
        {
            switch (obj.Gender)
            {
                case 0:
                    data.LeftIcon = "AsHatched";
                    break;
                case 1:
                    data.LeftIcon = "Male";
                    break;
                case 2:
                    data.LeftIcon = "Female";
                    break;
                default:
                    data.LeftIcon = null;
                    break;
            }
        }

        /// <summary>
        /// Gets the initialised property list for the model, then ORs in two locks. A field already
        /// marked read-only stays read-only. Otherwise it becomes read-only when the record fails
        /// HasEditPermission or the day's limit is reached. Visibility is applied last.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(DeadBirdData<TData> data)
        {
            var props = mManager.GetPropertyListAndInit(data.ModelData.Model);


            props = props.Select(p =>
            {
                // HasEditPermission is evaluated inside the lambda once per property, and each
                // evaluation can open a database read through IsBFNIntegrated.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasEditPermission(data.ModelData.Model) || data.IsMaxReach;
                return p;
            }).ToList();


            UpdatePropsVisibility(props, data.HideDeadReasonMetadataIds);

            return props;
        }

        /// <summary>
        /// Validation, saving and commit run in one writable unit of work. A validation error
        /// returns before Commit, so nothing is written. The reason fields are converted into the
        /// value-list string before saving so that string matches the individual counts.
        /// </summary>
        public override Task<MilezoEventArgs<MasterChangeInfo>> CreateData(ModelData<TData> data, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseDeadBirdDetailController.CreateData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    var error = Validate(writableDb, data, prodData, batchDay);
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    data.Model.ConvertObjectToDeadReasonValueListString();
                    var result = mManager.CreateBySelectedFarm(writableDb, data.Model);
                    writableDb.Commit();
                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// Unlike CreateData, this passes only the properties marked dirty to the manager. Any
        /// field changed without being marked dirty, for example by HandleOnPropertyChanged, would
        /// not be saved.
        /// </summary>
        public override Task<MilezoEventArgs<MasterChangeInfo>> UpdateData(ModelData<TData> data, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseDeadBirdDetailController.UpdateData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    var error = Validate(writableDb, data, prodData, batchDay);
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    data.Model.ConvertObjectToDeadReasonValueListString();
                    var result = mManager.UpdateBySelectedFarm(writableDb, data.Model.Id, data.GetDirtyProperties());
                    writableDb.Commit();
                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// Runs the base validation first and returns its error unchanged. Otherwise it requires at
        /// least one count for the active mode. In by-reason mode that is SumOfDeadCount or
        /// SumOfSelectedCount; otherwise it is GeneralDeath or GeneralSelected. Zero counts as
        /// present, so GeneralDeath 0 with GeneralSelected null passes. A null InputByReason is
        /// checked the same way as general mode.
        /// </summary>
        protected override MobErrorInfo Validate(DatabaseUnitOfWork readableDb, ModelData<TData> data, ProductionData prodData, int batchDay)
        {
            var error = base.Validate(readableDb, data, prodData, batchDay);
            if (error != null)
            {
                return error;
            }

            var code = ProductionsErrorCode.InvalidDeadBirdCount;
            var err = ProductionsStrings.InvalidDeadBirdCount;
            // The error object is built before the checks but is only returned when both counts
            // for the mode are null.
            error = new ProductionsErrorHelper().GetMobErrorInfo(code, MobErrorType.ClientError);
            error.Message = err;
            if (data.Model.InputByReason.HasValue && data.Model.InputByReason.Value)
            {
                var df = data.Model.SumOfDeadCount;
                var dfs = data.Model.SumOfSelectedCount;
                if (!(df.HasValue || dfs.HasValue))
                {
                    return error;
                }
            }
            else
            {
                if (!(data.Model.DeathReason_GeneralDeath.HasValue || data.Model.DeathReason_GeneralSelected.HasValue))
                {
                    return error;
                }

            }

            return null;
        }

        /// <summary>
        /// Finds each dead-bird field by metadata id and sets its visibility from the by-reason
        /// flag. In by-reason mode the two general fields are hidden, the two sum fields are shown,
        /// and each reason is shown unless its id is in hideList. In general mode every reason and
        /// sum field is hidden whatever hideList holds. A null by-reason flag counts as general
        /// mode.
        /// </summary>
        private void UpdatePropsVisibility(List<IObjProperty> props, List<string> hideList)
        {
            var generalDeathProp = props.Find(p => p.Metadata.Id == GeneralDeathProperty.METADATA_ID);
            var generalSelectedProp = props.Find(p => p.Metadata.Id == GeneralSelectedProperty.METADATA_ID);
            var byReasonSumDeadProp = props.Find(p => p.Metadata.Id == CalculatedSumOfDeadProperty.METADATA_ID);
            var byReasonSumSelectedProp = props.Find(p => p.Metadata.Id == CalculatedSumOfSelectedProperty.METADATA_ID);
            var deathReasonDeadProp = props.Find(p => p.Metadata.Id == DeadProperty.METADATA_ID);
            var deathReasonCardiacDeathProp = props.Find(p => p.Metadata.Id == CardiacDeathProperty.METADATA_ID);
            var deathReasonSuffocationProp = props.Find(p => p.Metadata.Id == SuffocationProperty.METADATA_ID);
            var deathReasonCrushedProp = props.Find(p => p.Metadata.Id == CrushedProperty.METADATA_ID);
            var deathReasonPredatorProp = props.Find(p => p.Metadata.Id == PredatorProperty.METADATA_ID);
            var deathReasonAbnormalProp = props.Find(p => p.Metadata.Id == AbnormalProperty.METADATA_ID);
            var deathReasonSmallProp = props.Find(p => p.Metadata.Id == SmallProperty.METADATA_ID);
            var deathReasonEmaciatedProp = props.Find(p => p.Metadata.Id == EmaciatedProperty.METADATA_ID);
            var deathReasonCannibalismProp = props.Find(p => p.Metadata.Id == CannibalismProperty.METADATA_ID);
            var deathReasonLegProblemProp = props.Find(p => p.Metadata.Id == LegProblemProperty.METADATA_ID);
            var deathReasonDiarrheaProp = props.Find(p => p.Metadata.Id == DiarrheaProperty.METADATA_ID);
            var deathReasonRespiratoryDiseasesProp = props.Find(p => p.Metadata.Id == RespiratoryDiseasesProperty.METADATA_ID);
            var deathReasonOtherDiseasesProp = props.Find(p => p.Metadata.Id == OtherDiseasesProperty.METADATA_ID);
            var deathReasonOtherReasonsProp = props.Find(p => p.Metadata.Id == OtherReasonsProperty.METADATA_ID);
            var inputByReasonProp = props.Find(p => p.Metadata.Id == ByReasonProperty.METADATA_ID) as BaseTypeBooleanObjProperty<TData>;

            if (inputByReasonProp.BoolValue.HasValue && inputByReasonProp.BoolValue.Value)
            {
                //handle show 2 by reason count
                generalDeathProp.Metadata.Visible = false;
                generalSelectedProp.Metadata.Visible = false;
                byReasonSumDeadProp.Metadata.Visible = true;
                byReasonSumSelectedProp.Metadata.Visible = true;
                deathReasonDeadProp.Metadata.Visible = !hideList.Contains(deathReasonDeadProp.Metadata.Id);
                deathReasonCardiacDeathProp.Metadata.Visible = !hideList.Contains(deathReasonCardiacDeathProp.Metadata.Id);
                deathReasonSuffocationProp.Metadata.Visible = !hideList.Contains(deathReasonSuffocationProp.Metadata.Id);
                deathReasonCrushedProp.Metadata.Visible = !hideList.Contains(deathReasonCrushedProp.Metadata.Id);
                deathReasonPredatorProp.Metadata.Visible = !hideList.Contains(deathReasonPredatorProp.Metadata.Id);
                deathReasonAbnormalProp.Metadata.Visible = !hideList.Contains(deathReasonAbnormalProp.Metadata.Id);
                deathReasonSmallProp.Metadata.Visible = !hideList.Contains(deathReasonSmallProp.Metadata.Id);
                deathReasonEmaciatedProp.Metadata.Visible = !hideList.Contains(deathReasonEmaciatedProp.Metadata.Id);
                deathReasonCannibalismProp.Metadata.Visible = !hideList.Contains(deathReasonCannibalismProp.Metadata.Id);
                deathReasonLegProblemProp.Metadata.Visible = !hideList.Contains(deathReasonLegProblemProp.Metadata.Id);
                deathReasonDiarrheaProp.Metadata.Visible = !hideList.Contains(deathReasonDiarrheaProp.Metadata.Id);
                deathReasonRespiratoryDiseasesProp.Metadata.Visible = !hideList.Contains(deathReasonRespiratoryDiseasesProp.Metadata.Id);
                deathReasonOtherDiseasesProp.Metadata.Visible = !hideList.Contains(deathReasonOtherDiseasesProp.Metadata.Id);
                deathReasonOtherReasonsProp.Metadata.Visible = !hideList.Contains(deathReasonOtherReasonsProp.Metadata.Id);
            }
            else
            {
                //handle show general count
                generalDeathProp.Metadata.Visible = true;
                generalSelectedProp.Metadata.Visible = true;
                byReasonSumDeadProp.Metadata.Visible = false;
                byReasonSumSelectedProp.Metadata.Visible = false;
                deathReasonDeadProp.Metadata.Visible = false;
                deathReasonCardiacDeathProp.Metadata.Visible = false;
                deathReasonSuffocationProp.Metadata.Visible = false;
                deathReasonCrushedProp.Metadata.Visible = false;
                deathReasonPredatorProp.Metadata.Visible = false;
                deathReasonAbnormalProp.Metadata.Visible = false;
                deathReasonSmallProp.Metadata.Visible = false;
                deathReasonEmaciatedProp.Metadata.Visible = false;
                deathReasonCannibalismProp.Metadata.Visible = false;
                deathReasonLegProblemProp.Metadata.Visible = false;
                deathReasonDiarrheaProp.Metadata.Visible = false;
                deathReasonRespiratoryDiseasesProp.Metadata.Visible = false;
                deathReasonOtherDiseasesProp.Metadata.Visible = false;
                deathReasonOtherReasonsProp.Metadata.Visible = false;
            }
        }


        /// <summary>
        /// Returns false for a null record without touching the database. Otherwise it asks the
        /// location manager, in a new readable unit of work, whether the record's location has a
        /// BFN connection.
        /// </summary>
        public bool IsBFNIntegrated(TData data)
        {
            if (data != null)
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    return mLocationManager.IsLocationHasBFNConnect(readableDb, data.LocationId);
                }
            }
            return false;
        }

        /// <summary>
        /// Checks only the stored SourceType. A record with any other source, including ones
        /// created by InitModel, returns false.
        /// </summary>
        public bool IsSyncFromBFN(TData data)
        {
            return data != null && data.SourceType == (int)SourceType.BigFarmNet;
        }

        /// <summary>
        /// Reacts to a single field edit. It marks the edited field and the dead-reason value list
        /// dirty so UpdateData will save them. It returns the metadata ids the UI should refresh.
        /// Editing a general count refreshes only the total. Editing any other field, such as a
        /// single reason, refreshes the general, sum and total fields.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, DeadBirdData<TData> data)
        {
            //update other props that may be changed because of the current prop changed
            var list = new List<string>();

            // Switching modes resets the count fields. Turning by-reason on nulls the general
            // counts. Turning it off copies SumOfDeadCount and SumOfSelectedCount into the general
            // fields; this copy is read before the individual reasons are nulled below. For
            // example, sums of 3 dead and 2 selected become GeneralDeath 3 and GeneralSelected 2.
            // In both directions all fourteen reason fields are cleared.
            if (propertyMetaId == ByReasonProperty.METADATA_ID)
            {
                data.ModelData.SetDirty(propertyMetaId);
                // Visibility is recomputed on the existing property list, so the form switches
                // field groups without rebuilding its properties.
                UpdatePropsVisibility(data.ModelData.Properties, data.HideDeadReasonMetadataIds);
                var deadBird = data.ModelData.Model;

                var generalDeathProp = data.ModelData.GetProperty(GeneralDeathProperty.METADATA_ID);
                var generalSelectedProp = data.ModelData.GetProperty(GeneralSelectedProperty.METADATA_ID);

                if (data.ModelData.Model.InputByReason.Value)
                {
                    //clear general data
                    deadBird.DeathReason_GeneralDeath = null;
                    deadBird.DeathReason_GeneralSelected = null;
                }
                else
                {
                    //move By-Reason data to general data
                    deadBird.DeathReason_GeneralDeath = deadBird.SumOfDeadCount;
                    deadBird.DeathReason_GeneralSelected = deadBird.SumOfSelectedCount;
                }
                deadBird.DeathReason_Dead = null;
                deadBird.DeathReason_CardiacDeath = null;
                deadBird.DeathReason_Suffocation = null;
                deadBird.DeathReason_Crushed = null;
                deadBird.DeathReason_Predator = null;
                deadBird.DeathReason_Abnormal = null;
                deadBird.DeathReason_Small = null;
                deadBird.DeathReason_Emaciated = null;
                deadBird.DeathReason_Cannibalism = null;
                deadBird.DeathReason_LegProblem = null;
                deadBird.DeathReason_Diarrhea = null;
                deadBird.DeathReason_RespiratoryDiseases = null;
                deadBird.DeathReason_OtherDiseases = null;
                deadBird.DeathReason_OtherReasons = null;


                list.Add(GeneralDeathProperty.METADATA_ID);
                list.Add(GeneralSelectedProperty.METADATA_ID);
                list.Add(CalculatedSumOfDeadProperty.METADATA_ID);
                list.Add(CalculatedSumOfSelectedProperty.METADATA_ID);
                list.Add(CalculatedTotalProperty.METADATA_ID);
                list.Add(DeadProperty.METADATA_ID);
                list.Add(CardiacDeathProperty.METADATA_ID);
                list.Add(SuffocationProperty.METADATA_ID);
                list.Add(CrushedProperty.METADATA_ID);
                list.Add(PredatorProperty.METADATA_ID);
                list.Add(AbnormalProperty.METADATA_ID);
                list.Add(SmallProperty.METADATA_ID);
                list.Add(EmaciatedProperty.METADATA_ID);
                list.Add(CannibalismProperty.METADATA_ID);
                list.Add(LegProblemProperty.METADATA_ID);
                list.Add(DiarrheaProperty.METADATA_ID);
                list.Add(RespiratoryDiseasesProperty.METADATA_ID);
                list.Add(OtherDiseasesProperty.METADATA_ID);
                list.Add(OtherReasonsProperty.METADATA_ID);

                // Every cleared or moved field is marked dirty because UpdateData sends only dirty
                // properties. Without these calls, the nulled reasons and the changed general
                // counts would stay unchanged in storage.
                data.ModelData.SetDirty(GeneralDeathProperty.METADATA_ID);
                data.ModelData.SetDirty(GeneralSelectedProperty.METADATA_ID);
                data.ModelData.SetDirty(DeadProperty.METADATA_ID);
                data.ModelData.SetDirty(CardiacDeathProperty.METADATA_ID);
                data.ModelData.SetDirty(SuffocationProperty.METADATA_ID);
                data.ModelData.SetDirty(CrushedProperty.METADATA_ID);
                data.ModelData.SetDirty(PredatorProperty.METADATA_ID);
                data.ModelData.SetDirty(AbnormalProperty.METADATA_ID);
                data.ModelData.SetDirty(SmallProperty.METADATA_ID);
                data.ModelData.SetDirty(EmaciatedProperty.METADATA_ID);
                data.ModelData.SetDirty(CannibalismProperty.METADATA_ID);
                data.ModelData.SetDirty(LegProblemProperty.METADATA_ID);
                data.ModelData.SetDirty(DiarrheaProperty.METADATA_ID);
                data.ModelData.SetDirty(RespiratoryDiseasesProperty.METADATA_ID);
                data.ModelData.SetDirty(OtherDiseasesProperty.METADATA_ID);
                data.ModelData.SetDirty(OtherReasonsProperty.METADATA_ID);

            }
            else if (propertyMetaId == GeneralDeathProperty.METADATA_ID)
            {
                data.ModelData.SetDirty(propertyMetaId);
                list.Add(CalculatedTotalProperty.METADATA_ID);
            }
            else if (propertyMetaId == GeneralSelectedProperty.METADATA_ID)
            {
                data.ModelData.SetDirty(propertyMetaId);
                list.Add(CalculatedTotalProperty.METADATA_ID);
            }
            else
            {
                data.ModelData.SetDirty(propertyMetaId);
                list.Add(GeneralDeathProperty.METADATA_ID);
                list.Add(GeneralSelectedProperty.METADATA_ID);
                list.Add(CalculatedSumOfDeadProperty.METADATA_ID);
                list.Add(CalculatedSumOfSelectedProperty.METADATA_ID);
                list.Add(CalculatedTotalProperty.METADATA_ID);
            }

            // The value-list string is derived from the reason fields, so it is marked dirty after
            // every change, whichever field was edited.
            data.ModelData.SetDirty(DeadReasonValueListProperty.METADATA_ID);
            return list;
        }


        /// <summary>
        /// Serialises the whole form state, including the model and the UI lists, so it can be
        /// rebuilt later by RestoreInstance.
        /// </summary>
        public string SaveInstanceState(DeadBirdData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// After deserialising, it rebuilds the property list from the restored model. Read-only
        /// flags, permissions and reason visibility are therefore recomputed against the current
        /// database state, not taken from the saved copy.
        /// </summary>
        public DeadBirdData<TData> RestoreInstance(string value)
        {
            var data = value.Deserialize<DeadBirdData<TData>>();
            data.ModelData.Properties = GetPropertiesWithData(data);

            return data;
        }

        /// <summary>
        /// Explicit implementation of the list interface, forwarding to the base controller's
        /// CancelAllRequests so that list callers can stop pending tasks.
        /// </summary>
        void IDailyInputListController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
