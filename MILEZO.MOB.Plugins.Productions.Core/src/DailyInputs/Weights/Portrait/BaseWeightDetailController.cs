/*
 * Shared logic for weight daily-input detail screens, used to add, edit and list the weight
 * records of one production batch day. Each request runs through PerformTask on a readable
 * database unit of work and converts batchDay into start and end ticks with the productions
 * helper. Add and edit build a WeightData from several pieces: the model, the bird count as of the
 * day's end tick, and the model properties plus aim-for-today and offset properties. After that,
 * the subclass hook InitDataDailyGoals fills in the targets. The list view puts raw records first
 * and the location's aggregated daily records after them. The save and restore methods let screen
 * state be serialized and rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Common;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Properties;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait
{
    public abstract class BaseWeightDetailController<TData, TDataManager> : BaseDailyInputDetailController<TData, TDataManager>, IDailyInputListController
        where TData : class, IWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>

    {
        /// <summary>
        /// These dependencies are shared with subclasses; the curve feed managers are used only by
        /// the InitDataDailyGoals overrides.
        /// </summary>
        protected readonly ApplicationSettings mAppSettings;
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly LocationWeightDailyAggrManager mAggregateManager;
        protected readonly CurveFeedManager mCurveFeedManager;
        protected readonly CurveFeedValueManager mCurveFeedValueManager;
        #region ANALYTIC IMPLEMENTATIONS
        /// <summary>
        /// Called by GetAddData and GetEditData after the properties are built. Overrides fill
        /// AimForToday and may prefill the model on the same WeightData object.
        /// </summary>
        protected abstract void InitDataDailyGoals(DatabaseUnitOfWork readableDb, WeightData<TData> data, ProductionData prodData, int batchDay);
        #endregion

        public virtual string GetTitle(int batchDay)
        {
            return string.Format(ProductionsStrings.DailyInput_Title, ProductionsStrings.DailyInput_Weight_Title, batchDay);
        }

        /// <summary>
        /// Only records with a FarmBookPro source type can be edited; a null record or a record
        /// from any other source is refused before the base check runs.
        /// </summary>
        public override bool HasEditPermission(TData data)
        {
            return data != null && data.SourceType == (int)SourceType.FarmBookPro && base.HasEditPermission(data);
        }

        /// <summary>
        /// Deletion follows the same source-type rule as editing.
        /// </summary>
        public override bool HasDeletePermission(TData data)
        {
            return data != null && data.SourceType == (int)SourceType.FarmBookPro && base.HasDeletePermission(data);
        }

        protected BaseWeightDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager manager, CurveFeedManager curveFeedManager,
            CurveFeedValueManager curveFeedValueManager, LocationWeightDailyAggrManager aggregateManager, ProductionsHelper productionHelper, ApplicationSettings appSettings,
            FarmTimeZoneHelper timezoneHelper) : base(schedulerProvider, dbService, manager, timezoneHelper)
        {
            mAggregateManager = aggregateManager;
            mProductionHelper = productionHelper;
            mAppSettings = appSettings;
            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
        }

        /// <summary>
        /// Builds a fresh record for the batch day and marks the form as full when the day already
        /// holds MAX_DAILY_INPUT_PER_DAY or more records.
        /// </summary>
        public virtual Task<MilezoEventArgs<WeightData<TData>>> GetAddData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseWeightDetailController.GetData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    TData model = InitModel(prodData, batchDay);
                    long startTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    long endTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    // The count covers all records at this location within the day's tick range,
                    // whatever their gender.
                    var totalRecords = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, startTick, endTick).Count();

                    WeightData<TData> result = new WeightData<TData>();
                    // This must be set before GetPropertiesWithData, because that method makes
                    // every property read-only when IsMaxReach is true.
                    result.IsMaxReach = totalRecords >= AppConstants.MAX_DAILY_INPUT_PER_DAY;
                    result.BirdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick);
                    result.ModelData.Model = model;
                    result.ModelData.Properties = GetPropertiesWithData(result);
                    InitDataDailyGoals(readableDb, result, prodData, batchDay);

                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// Loads an existing record by id and returns a null-object error result when none is
        /// found.
        /// </summary>
        public virtual Task<MilezoEventArgs<WeightData<TData>>> GetEditData(string id, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseWeightDetailController.GetData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    TData model = mManager.GetData(readableDb, id);

                    if (model == null)
                    {
                        return PackageTaskNullObjError<WeightData<TData>>();
                    }

                    long endTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    var birdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, endTick);

                    // IsMaxReach is not set here, so it stays false and the daily limit never
                    // locks an existing record; only edit permission can.
                    WeightData<TData> result = new WeightData<TData>();
                    result.BirdCount = birdCount;
                    result.ModelData.Model = model;
                    result.ModelData.Properties = GetPropertiesWithData(result);
                    InitDataDailyGoals(readableDb, result, prodData, batchDay);

                    return PackageTaskResult(result);
                }
            });
        }

        /// <summary>
        /// Returns the list rows for the records and aggregates that fall in the batch day's tick
        /// range.
        /// </summary>
        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseWeightDetailController.GetData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    long startTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    long endTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    return Task.FromResult(CreateListResult(readableDb, prodData, startTick, endTick));
                }
            });
        }

        /// <summary>
        /// One instance of each property is reused for every record: its Obj is rebound and
        /// Initialize is called again before each GetDisplay.
        /// </summary>
        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(DatabaseUnitOfWork readableDb,
            ProductionData prodData, long fromTick, long toTick)
        {
            var result = new MilezoEventArgs<List<DailyInputRecordData>>();
            // For each raw record, the main label shows the weight, the detail label shows
            // uniformity and the right label shows the activity time.
            var datas = mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);
            var weightProperty = new WeightProperty<TData>(mAppSettings);
            var uniformityProperty = new UniformityPercentageProperty<TData>();
            var activityTickProperty = new ActivityTickProperty<TData>(mTimezoneHelper);

            var resultList = new List<DailyInputRecordData>();

            foreach (var data in datas)
            {
                DailyInputRecordData record = new DailyInputRecordData();
                record.DailyInputID = data.Id;

                HandleGenderRecordList(record, data);

                weightProperty.Obj = data;
                weightProperty.Initialize();
                record.MainLabel = weightProperty.GetDisplay();

                uniformityProperty.Obj = data;
                uniformityProperty.Initialize();
                record.DetailLabel = uniformityProperty.GetDisplay();

                activityTickProperty.Obj = data;
                activityTickProperty.Initialize();
                record.RightLabel = activityTickProperty.GetDisplay();

                resultList.Add(record);
            }

            var averageProperty = new AvgProperty(mAppSettings);

            // Aggregates are looked up by fromTick alone, not by the whole range, and are added
            // after every raw record.
            var aggregatorsData = mAggregateManager.GetDataByTick(readableDb, prodData.LocationId, fromTick);
            foreach (var aggregateData in aggregatorsData)
            {
                DailyInputRecordData record = new DailyInputRecordData();
                record.DailyInputID = aggregateData.Id;
                record.Type = RecordType.AggregatedRecord;

                averageProperty.Obj = aggregateData;
                averageProperty.Initialize();
                record.MainLabel = averageProperty.GetDisplay();

                resultList.Add(record);
            }

            // In debug builds, an empty list gets one aggregated-type row with a random id and a
            // fixed label.
            if (ApplicationInfo.BuildType == AppBuildType.Debug && resultList.Count == 0)
            {
                resultList.Add(new DailyInputRecordData()
                {
                    DailyInputID = Guid.NewGuid().ToString(),
                    Type = RecordType.AggregatedRecord,
                    MainLabel = "999 kg"
                });
            }

            result.Data = resultList;
            return result;
        }

        /// <summary>
        /// A new record starts with the FarmBookPro source type, so it passes HasEditPermission.
        /// Its activity tick is the current time placed within the chosen batch day.
        /// </summary>
        protected virtual TData InitModel(ProductionData prodData, int batchDay)
        {
            TData model = new TData
            {
                SourceType = (int)SourceType.FarmBookPro,
                LocationId = prodData.LocationId,
                ActivityTick = mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay)
            };

            return model;
        }

        /// <summary>
        /// No-op by default; subclasses can override it to add gender details to a list row.
        /// </summary>
        protected virtual void HandleGenderRecordList(DailyInputRecordData data, TData obj)
        {
        }

        /// <summary>
        /// The aim-for-today and offset properties bind to the whole WeightData instead of the
        /// model, so they can read AimForToday alongside the entered weight.
        /// </summary>
        protected List<IObjProperty> GetPropertiesWithData(WeightData<TData> data)
        {
            List<IObjProperty> properties = mManager.GetPropertyListAndInit(data.ModelData.Model);

            List<IObjProperty> moreProperties = new List<IObjProperty>()
            {
                new AimForTodayProperty<TData>(mAppSettings),
                new OffsetProperty<TData>(mAppSettings),
            };

            foreach (IObjProperty property in moreProperties)
            {
                (property as BaseObjProperty<WeightData<TData>>).Obj = data;
                property.Initialize();
            }

            properties.AddRange(moreProperties);

            return properties.Select(p =>
            {
                // A property becomes read-only if it already was, if the model cannot be edited,
                // or if the daily maximum has been reached.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasEditPermission(data.ModelData.Model) || data.IsMaxReach;
                return p;
            })
            .ToList();
        }

        /// <summary>
        /// Marks the changed property as dirty and returns the ids the caller must refresh; a
        /// change to the weight also returns the offset, because the offset depends on it.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, WeightData<TData> data)
        {
            List<string> updatedPropertiesId = new List<string>();

            data.ModelData.SetDirty(propertyMetaId);

            if (propertyMetaId == WeightProperty.METADATA_ID)
            {
                updatedPropertiesId.Add(OffsetProperty.METADATA_ID);
            }

            return updatedPropertiesId;
        }

        public string SaveInstanceState(WeightData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Properties are rebuilt against the restored instance, so the read-only rules are applied
        /// again with the current permissions.
        /// </summary>
        public WeightData<TData> RestoreInstance(string value)
        {
            var result = value.Deserialize<WeightData<TData>>();
            result.ModelData.Properties = GetPropertiesWithData(result);
            return result;
        }
        void IDailyInputListController.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
