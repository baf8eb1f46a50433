/*
 * Builds the data behind the portrait egg-count daily input screens: a new record for a batch day,
 * an existing record by id, or the list of rows for a batch day. Each public path opens a readable
 * database unit inside PerformTask, fills an EggCountData, attaches property objects through
 * GetPropertiesWithData and, for add and edit, lets the subclass set daily goals through
 * InitDataDailyGoals afterwards. GetPropertiesWithData joins the manager's properties with the aim
 * and offset properties, sets visibility in UpdateProperties from the by-classification flag, hide
 * list and equipment type, then applies read-only rules. SaveInstanceState and RestoreInstance
 * round-trip the data and rebuild its property list.
 */
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts.Properties;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait
{
    /// <summary>
    /// Base controller for one egg-count record type; TData needs a public parameterless
    /// constructor because InitModel creates new records with new TData().
    /// </summary>
    public abstract class BaseEggCountDetailController<TData, TDataManager>
        : BaseDailyInputDetailController<TData, TDataManager>, IDailyInputListController
        where TData : class, Data.Productions.Common.Inputs.Raw.EggCounts.IEggCount, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly UiSettingManager mUiSettingManager;
        protected readonly CurveEggValueManager mCurveEggValueManager;
        protected readonly LocationManager mLocationManager;
        /// <summary>
        /// Source of the aggregated daily rows that CreateListResult appends after the raw records.
        /// </summary>
        protected readonly LocationEggCountDailyAggrManager mAggregateManager;

        /// <summary>
        /// Runs last in GetAddData and GetEditData, after the properties are attached, with the
        /// batch day so the subclass can fill goal values on the egg data.
        /// </summary>
        protected abstract void InitDataDailyGoals(DatabaseUnitOfWork readableDb, EggCountData<TData> data, ProductionData prodData, int batchDay);

        /// <summary>
        /// Puts the egg-count title and the batch day into the shared daily input title format.
        /// </summary>
        public virtual string GetTitle(int batchDay)
        {
            return string.Format(ProductionsStrings.DailyInput_Title, 
                ProductionsStrings.DailyInput_EggCount_Title, batchDay);
        }

        /// <summary>
        /// The timezone helper goes to the base class; CreateListResult later reads it as
        /// mTimezoneHelper for the activity tick display.
        /// </summary>
        protected BaseEggCountDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager manager, 
            ProductionsHelper productionHelper, UiSettingManager uiSettingManager, 
            CurveEggValueManager curveEggValueManager, LocationManager locationManager, 
            LocationEggCountDailyAggrManager aggregateManager, FarmTimeZoneHelper timezoneHelper)
            : base(schedulerProvider, dbService, manager, timezoneHelper)
        {
            mProductionHelper = productionHelper;
            mUiSettingManager = uiSettingManager;
            mCurveEggValueManager = curveEggValueManager;
            mLocationManager = locationManager;
            mAggregateManager = aggregateManager;
        }

        /// <summary>
        /// Prepares an unsaved record for the batch day and marks the form as full when that day
        /// already holds the maximum number of inputs for the location.
        /// </summary>
        public virtual Task<MilezoEventArgs<EggCountData<TData>>> GetAddData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseEggCountDetailController.GetAddData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var data = InitModel(prodData, batchDay);
                    var fromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    // Counts the location's records between the batch day's start and end ticks;
                    // with the maximum at N, a day that already has N records gives IsMaxReach
                    // true.
                    var count = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, fromTick, toTick)
                        .Count();

                    var location = mLocationManager.GetData(readableDb, data.LocationId);
                    var eggData = new EggCountData<TData>();
                    // IsMaxReach, the hide list and EquipmentType must all be set before
                    // GetPropertiesWithData runs, because it reads them to decide visibility and
                    // read-only state; a missing location leaves EquipmentType null.
                    eggData.IsMaxReach = count >= AppConstants.MAX_DAILY_INPUT_PER_DAY;
                    eggData.HideEggClassificationMetadataIds = mUiSettingManager.GetHideEggClassificationMetadataId(readableDb);
                    eggData.EquipmentType = location?.EquipmentType;

                    eggData.ModelData.Model = data;
                    eggData.ModelData.Properties = GetPropertiesWithData(eggData);

                    InitDataDailyGoals(readableDb, eggData, prodData, batchDay);

                    return PackageTaskResult(eggData);
                }
            });
        }

        /// <summary>
        /// Loads a saved record by id and returns the null-object error when it is not found.
        /// IsMaxReach stays false and EquipmentType stays null here, so edit permission alone
        /// decides read-only, and the equipment rules never hide the floor or system fields.
        /// </summary>
        public virtual Task<MilezoEventArgs<EggCountData<TData>>> GetEditData(string id, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseEggCountDetailController.GetEditData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var data = mManager.GetData(readableDb, id);
                    if (data == null) return PackageTaskNullObjError<EggCountData<TData>>();
                    var eggData = new EggCountData<TData>();
                    eggData.HideEggClassificationMetadataIds = mUiSettingManager.GetHideEggClassificationMetadataId(readableDb);
                    eggData.ModelData.Model = data;
                    eggData.ModelData.Properties = GetPropertiesWithData(eggData);

                    InitDataDailyGoals(readableDb, eggData, prodData, batchDay);

                    return PackageTaskResult(eggData);
                }
            });
        }

        /// <summary>
        /// Lists the rows for a batch day, using the same start and end ticks as GetAddData.
        /// </summary>
        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseEggCountDetailController.GetData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var fromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    // CreateListResult runs synchronously inside Task.FromResult, so every query
                    // finishes before the using block disposes the readable unit.
                    return Task.FromResult(CreateListResult(readableDb, prodData, fromTick, toTick));
                }
            });
        }

        /// <summary>
        /// Builds one row per raw record, with the record's total as the main label and its
        /// activity time as the right label, followed by one row per matching aggregate marked as
        /// an aggregated record.
        /// </summary>
        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(DatabaseUnitOfWork readableDb,
            ProductionData prodData, long fromTick, long toTick)
        {
            var result = new MilezoEventArgs<List<DailyInputRecordData>>();

            var dataFs = mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);
            var dataRecords = new List<DailyInputRecordData>();

            // One property object of each kind is reused for every record: Obj is replaced and
            // Initialize is called again before GetDisplay, so that order has to stay.
            var totalProp = new TotalEggCountProperty<TData>();
            var tickProp = new ActivityTickProperty<TData>(mTimezoneHelper);

            foreach (var data in dataFs)
            {
                var dataRecord = new DailyInputRecordData();
                dataRecord.DailyInputID = data.Id;
                totalProp.Obj = data;
                totalProp.Initialize();
                dataRecord.MainLabel = totalProp.GetDisplay();

                tickProp.Obj = data;
                tickProp.Initialize();
                dataRecord.RightLabel = tickProp.GetDisplay();

                dataRecords.Add(dataRecord);
            }

            var daRecProp = new Data.Locations.Inputs.Aggregated.Daily.EggCounts.Properties.SumProperty();

            // Keeps aggregates for the location whose range contains the start of the batch day,
            // with sensor placement 4. With a day starting at tick 1000, a range 900–1100 is kept,
            // while 1050–1200 is left out even though it overlaps the day.
            var dailyAggrs = mAggregateManager.GetAllQuery(readableDb)
                .Where(x => x.LocationId == prodData.LocationId
                    && x.FromTick <= fromTick
                    && x.ToTick >= fromTick
                    && x.SensorPlacement == 4).ToList();

            foreach (var aggr in dailyAggrs)
            {
                var aggrRecord = new DailyInputRecordData();
                aggrRecord.DailyInputID = aggr.Id;
                aggrRecord.Type = RecordType.AggregatedRecord;
                daRecProp.Obj = aggr;
                daRecProp.Initialize();
                aggrRecord.MainLabel = daRecProp.GetDisplay();

                dataRecords.Add(aggrRecord);
            }

            // In test builds, an empty list gets one placeholder aggregated row with a fresh
            // random id and the fixed label "1000".
            if (ApplicationInfo.BuildType == AppBuildType.Test && dataRecords.Count == 0)
            {
                dataRecords.Add(new DailyInputRecordData()
                {
                    DailyInputID = Guid.NewGuid().ToString(),
                    Type = RecordType.AggregatedRecord,
                    MainLabel = "1000"
                });
            }

            result.Data = dataRecords;
            return result;
        }

        /// <summary>
        /// New records take the location and move-in ids from the production data and an activity
        /// tick that the helper works out from the current time within the batch day.
        /// </summary>
        protected virtual TData InitModel(ProductionData prodData, int batchDay)
        {
            var data = new TData();
            data.LocationId = prodData.LocationId;
            data.MoveInId = prodData.MoveInId;
            data.ActivityTick = mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay);
            return data;
        }

        /// <summary>
        /// Returns the manager's properties, initialized on the model, plus the aim-for-today and
        /// offset properties. Those two are bound to the whole EggCountData rather than to the
        /// model, so they can read values such as the goals.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(EggCountData<TData> data)
        {
            var properties = mManager.GetPropertyListAndInit(data.ModelData.Model);
            var addedProps = new List<BaseObjProperty<EggCountData<TData>>>
            {
                new AimForTodayProperty<TData>(),
                new OffsetProperty<TData>(),
            };

            foreach (var p in addedProps)
            {
                p.Obj = data;
                p.Initialize();
            }

            properties.AddRange(addedProps);
            // Visibility is applied before the read-only pass; UpdateProperties works on the same
            // objects this method returns.
            UpdateProperties(properties, data.HideEggClassificationMetadataIds, data.EquipmentType);

            return properties.Select(p =>
            {
                // Read-only is only ever added here: a property that starts read-only stays so,
                // and lack of edit permission or a full day makes every property read-only. Select
                // changes the existing objects and collects them into a new list.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly
                                      || !HasEditPermission(data.ModelData.Model)
                                      || data.IsMaxReach;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Finds each egg classification property by metadata id and shows or hides it. Every id
        /// looked up here has to be in the list, and the by-classification property has to be a
        /// boolean property for TData, because the results are used without null checks.
        /// </summary>
        protected virtual void UpdateProperties(List<IObjProperty> props, List<string> hideList, int? equipmentType)
        {
            var generalClassAObj = props.Find(p => p.Metadata.Id == GeneralClassAProperty.METADATA_ID);
            var generalClassBObj = props.Find(p => p.Metadata.Id == GeneralClassBProperty.METADATA_ID);
            var calcSumClassAObj = props.Find(p => p.Metadata.Id == CalculatedSumOfClassAProperty.METADATA_ID);
            var calSumClassBObj = props.Find(p => p.Metadata.Id == CalculatedSumOfClassBProperty.METADATA_ID);

            var classAXxlObj = props.Find(p => p.Metadata.Id == ClassAXXLProperty.METADATA_ID);
            var classAXlObj = props.Find(p => p.Metadata.Id == ClassAXLProperty.METADATA_ID);
            var classALObj = props.Find(p => p.Metadata.Id == ClassALProperty.METADATA_ID);
            var classAMObj = props.Find(p => p.Metadata.Id == ClassAMProperty.METADATA_ID);
            var classASObj = props.Find(p => p.Metadata.Id == ClassASProperty.METADATA_ID);
            var classAXsObj = props.Find(p => p.Metadata.Id == ClassAXSProperty.METADATA_ID);

            var classBCrackedObj = props.Find(p => p.Metadata.Id == ClassBCrackedProperty.METADATA_ID);
            var dirtObj = props.Find(p => p.Metadata.Id == DirtEggHeaderProperty.METADATA_ID);
            var classBBloodObj = props.Find(p => p.Metadata.Id == ClassBBloodProperty.METADATA_ID);
            var classBFecesObj = props.Find(p => p.Metadata.Id == ClassBFecesProperty.METADATA_ID);
            var eggShellObj = props.Find(p => p.Metadata.Id == EggShellHeaderProperty.METADATA_ID);
            var classBStabilityObj = props.Find(p => p.Metadata.Id == ClassBStabilityProperty.METADATA_ID);
            var classBPolarCapChangedObj = props.Find(p => p.Metadata.Id == ClassBPolarCapChangedProperty.METADATA_ID);
            var classBDepositObj = props.Find(p => p.Metadata.Id == ClassBDepositProperty.METADATA_ID);

            var eggShapeObj = props.Find(p => p.Metadata.Id == EggShapeHeaderProperty.METADATA_ID);
            var classBRoundObj = props.Find(p => p.Metadata.Id == ClassBRoundProperty.METADATA_ID);
            var classBUndulatedObj = props.Find(p => p.Metadata.Id == ClassBUndulatedProperty.METADATA_ID);

            var eggLocationObj = props.Find(p => p.Metadata.Id == EggLocationHeaderProperty.METADATA_ID);
            var classBFloorObj = props.Find(p => p.Metadata.Id == ClassBFloorProperty.METADATA_ID);
            var classBSystemObj = props.Find(p => p.Metadata.Id == ClassBSystemProperty.METADATA_ID);

            var classificationBoolObj = props.Find(p => p.Metadata.Id == ByClassificationProperty.METADATA_ID)
                as BaseTypeBooleanObjProperty<TData>;

            // A true flag switches to detailed entry: the general class totals are hidden, the
            // calculated sums are shown, and each grade or defect field is shown unless its id is
            // in the hide list. A null or false flag goes to the general branch below.
            if (classificationBoolObj.BoolValue != null && classificationBoolObj.BoolValue.Value)
            {
                generalClassAObj.Metadata.Visible = false;
                generalClassBObj.Metadata.Visible = false;
                calcSumClassAObj.Metadata.Visible = true;
                calSumClassBObj.Metadata.Visible = true;

                classAXxlObj.Metadata.Visible = !hideList.Contains(classAXxlObj.Metadata.Id);
                classAXlObj.Metadata.Visible = !hideList.Contains(classAXlObj.Metadata.Id);
                classALObj.Metadata.Visible = !hideList.Contains(classALObj.Metadata.Id);
                classAMObj.Metadata.Visible = !hideList.Contains(classAMObj.Metadata.Id);
                classASObj.Metadata.Visible = !hideList.Contains(classASObj.Metadata.Id);
                classAXsObj.Metadata.Visible = !hideList.Contains(classAXsObj.Metadata.Id);

                classBCrackedObj.Metadata.Visible = !hideList.Contains(classBCrackedObj.Metadata.Id);
                classBBloodObj.Metadata.Visible = !hideList.Contains(classBBloodObj.Metadata.Id);
                classBFecesObj.Metadata.Visible = !hideList.Contains(classBFecesObj.Metadata.Id);
                // A group header stays visible while any field under it is visible; for example,
                // with blood hidden and feces shown, the dirt header is still shown.
                dirtObj.Metadata.Visible = classBBloodObj.Metadata.Visible || classBFecesObj.Metadata.Visible;

                classBStabilityObj.Metadata.Visible = !hideList.Contains(classBStabilityObj.Metadata.Id);
                classBPolarCapChangedObj.Metadata.Visible = !hideList.Contains(classBPolarCapChangedObj.Metadata.Id);
                classBDepositObj.Metadata.Visible = !hideList.Contains(classBDepositObj.Metadata.Id);
                eggShellObj.Metadata.Visible = classBStabilityObj.Metadata.Visible ||
                                               classBPolarCapChangedObj.Metadata.Visible ||
                                               classBDepositObj.Metadata.Visible;

                classBRoundObj.Metadata.Visible = !hideList.Contains(classBRoundObj.Metadata.Id);
                classBUndulatedObj.Metadata.Visible = !hideList.Contains(classBUndulatedObj.Metadata.Id);
                eggShapeObj.Metadata.Visible = classBRoundObj.Metadata.Visible || classBUndulatedObj.Metadata.Visible;

                // Equipment type 4 hides both floor and system eggs, while 5 and 6 hide only
                // system eggs. With type 5 and nothing in the hide list, floor stays visible, so
                // the egg location header stays visible too; a null type hides neither.
                classBFloorObj.Metadata.Visible = !hideList.Contains(classBFloorObj.Metadata.Id) 
                    && equipmentType != 4;
                classBSystemObj.Metadata.Visible = !hideList.Contains(classBSystemObj.Metadata.Id)
                    && equipmentType != 4
                    && equipmentType != 5
                    && equipmentType != 6;
                eggLocationObj.Metadata.Visible =
                    classBFloorObj.Metadata.Visible || classBSystemObj.Metadata.Visible;

                // The early return keeps the general-entry settings below from overriding the
                // detailed layout.
                return;
            }

            // General entry shows only the class A and B totals and hides every detailed field and
            // header, whatever the hide list holds.
            generalClassAObj.Metadata.Visible = true;
            generalClassBObj.Metadata.Visible = true;
            calcSumClassAObj.Metadata.Visible = false;
            calSumClassBObj.Metadata.Visible = false;

            classAXsObj.Metadata.Visible = false;
            classAXlObj.Metadata.Visible = false;
            classALObj.Metadata.Visible = false;
            classAMObj.Metadata.Visible = false;
            classASObj.Metadata.Visible = false;
            classAXxlObj.Metadata.Visible = false;

            classBBloodObj.Metadata.Visible = false;
            classBFecesObj.Metadata.Visible = false;
            classBCrackedObj.Metadata.Visible = false;
            dirtObj.Metadata.Visible = false;

            classBDepositObj.Metadata.Visible = false;
            classBPolarCapChangedObj.Metadata.Visible = false;
            classBStabilityObj.Metadata.Visible = false;
            eggShellObj.Metadata.Visible = false;

            classBRoundObj.Metadata.Visible = false;
            classBUndulatedObj.Metadata.Visible = false;
            eggShapeObj.Metadata.Visible = false;

            eggLocationObj.Metadata.Visible = false;
            classBFloorObj.Metadata.Visible = false;
            classBSystemObj.Metadata.Visible = false;
        }

        /// <summary>
        /// Marks only the changed property as dirty and returns an empty list, so no other property
        /// is reported for refresh.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, EggCountData<TData> data)
        {
            var updatedMetaIds = new List<string>();
            data.ModelData.SetDirty(propertyMetaId);

            return updatedMetaIds;
        }

        /// <summary>
        /// Serializes the whole egg data, including the model, flags, hide list and goal values, so
        /// the screen state can be kept.
        /// </summary>
        public string SaveInstanceState(EggCountData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// After deserializing, the property list is rebuilt with GetPropertiesWithData from the
        /// restored IsMaxReach, hide list and equipment type; InitDataDailyGoals is not called
        /// again.
        /// </summary>
        public EggCountData<TData> RestoreInstance(string value)
        {
            var data = value.Deserialize<EggCountData<TData>>();
            data.ModelData.Properties = GetPropertiesWithData(data);
            return data;
        }
    }
}
