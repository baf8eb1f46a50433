/*
 * Backs a water-consumption daily-input detail page: it builds a new record for adding, loads a
 * stored record for editing, and lists one batch day's raw and aggregated records. GetAddData and
 * GetEditData each open one readable unit of work and take the bird count at the batch day's end
 * tick. Both then attach property view models through GetPropertiesWithData and fill the daily
 * aims from the feed and water curves. GetAddData also presets the total from the aim.
 * HandleOnPropertyChanged marks edits dirty and names the dependent properties to refresh, and
 * RestoreInstance rebuilds the property list after deserializing.
 */
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Portrait
{
    /// <summary>
    /// Base detail controller for water consumption.
    /// </summary>
    public abstract class BaseWaterConsumptionDetailController<TData, TDataManager>
        : BaseDailyInputDetailController<TData, TDataManager>, IDailyInputListController
        where TData : class, IWaterConsumption, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        #region Protected Fields

        /// <summary>
        /// Productions specific helper.
        /// </summary>
        protected readonly ProductionsHelper mProductionHelper;

        /// <summary>
        /// Application settings manager.
        /// </summary>
        protected readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// Manage Aggregated data of water consumption.
        /// </summary>
        protected readonly LocationWaterConsumptionDailyAggrManager mAggregateManager;

        /// <summary>
        /// Manage feed curves.
        /// </summary>
        protected readonly CurveFeedManager mCurveFeedManager;

        /// <summary>
        /// Manage feed value curves.
        /// </summary>
        protected readonly CurveFeedValueManager mCurveFeedValueManager;

        /// <summary>
        /// Manage WaterConsumption value curves.
        /// </summary>
        protected readonly CurveWaterValueManager mCurveWaterValueManager;

        #endregion

        #region Public Methods

        /// <summary>
        /// Get title for the Detail Page.
        /// </summary>
        public virtual string GetTitle(int batchDay)
        {
            // The shared daily-input title format receives the water consumption title as its
            // first argument and the batch day number as its second.
            return string.Format(ProductionsStrings.DailyInput_Title
                                 , ProductionsStrings.DailyInput_WaterConsumption_Title, batchDay);
        }

        /// <summary>
        /// Null data and any record whose SourceType is not 1 are refused before the base rule is
        /// asked. InitModel gives new records SourceType 1, so records created on this page pass
        /// this check.
        /// </summary>
        public override bool HasEditPermission(TData data)
        {
            return data != null && data.SourceType == 1
                                 && base.HasEditPermission(data);
        }

        /// <summary>
        /// Deletion follows the same SourceType 1 gate as editing, then defers to the base rule.
        /// </summary>
        public override bool HasDeletePermission(TData data)
        {
            return data != null && data.SourceType == 1
                                 && base.HasDeletePermission(data);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of BaseWaterConsumptionDetailController.
        /// </summary>
        public BaseWaterConsumptionDetailController(
            ITaskSchedulerProvider schedulerProvider
            , IDatabaseService dbService
            , TDataManager manager
            , CurveFeedManager curveFeedManager
            , CurveFeedValueManager curveFeedValueManager
            , CurveWaterValueManager curveWaterValueManager
            , LocationWaterConsumptionDailyAggrManager aggregateManager
            , ProductionsHelper productionHelper
            , ApplicationSettings appSettings
            , FarmTimeZoneHelper timezoneHelper)
            : base(schedulerProvider, dbService, manager, timezoneHelper)
        {
            // The collaborators are stored as given, with no null checks. Within this class the
            // aggregate manager is used only by CreateListResult, and the three curve managers
            // only by InitDataDailyGoals.
            mAggregateManager = aggregateManager;
            mProductionHelper = productionHelper;
            mAppSettings = appSettings;

            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
            mCurveWaterValueManager = curveWaterValueManager;
        }

        #endregion

        #region Common Public Overrides

        /// <summary>
        /// Get new WaterConsumption <see cref="TData"/> wrapped as MilezoEventArgs.
        /// with dirty properties of readable <see cref="TData"/>.
        /// </summary>
        public virtual Task<MilezoEventArgs<WaterConsumptionData<TData>>> GetAddData(ProductionData prodData, int batchDay)
        {
            // The work runs inside a single readable unit of work that the using block disposes
            // when the lambda returns its packaged result.
            return PerformTask(nameof(BaseWaterConsumptionDetailController<TData, TDataManager>) + "." + nameof(GetAddData)
                       , ct =>
                       {
                           using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                           {
                               TData model = InitModel(prodData, batchDay);

                               long fromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                               long toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);

                               // Counts the records already stored for this location inside the
                               // batch day's tick range. If the count has reached the daily limit,
                               // IsMaxReach is true and GetPropertiesWithData makes every property
                               // read-only.
                               int todayCount = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId,
                                                fromTick, toTick).Count();

                               // The bird count is taken at the end tick of the batch day, so it
                               // reflects the flock as of that day's close.
                               var data = new WaterConsumptionData<TData>
                               {
                                   IsMaxReach = todayCount >= AppConstants.MAX_DAILY_INPUT_PER_DAY,
                                   BirdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, toTick)
                               };

                               // The model must be set first, because GetPropertiesWithData reads
                               // data.ModelData.Model for both the property list and the
                               // permission check. IsMaxReach, set in the initializer above, is
                               // read there too.
                               data.ModelData.Model = model;
                               data.ModelData.Properties = GetPropertiesWithData(data);

                               data.TotalAnimal = data.BirdCount.Total;
                               // The aims must be filled before the total is computed, because the
                               // total is derived from the per-bird aim times TotalAnimal. When no
                               // curve data matches the batch day, the preset total stays null.
                               InitDataDailyGoals(readableDb, data, prodData, batchDay);
                               data.ModelData.Model.TotalWaterConsumption = CalculateTotalWaterConsumption(data);

                               return PackageTaskResult(data);
                           }
                       }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Get WaterConsumption <see cref="TData"/> for edit wrapped as MilezoEventArgs.
        /// </summary>
        public virtual Task<MilezoEventArgs<WaterConsumptionData<TData>>> GetEditData(string id
                                       , ProductionData prodData
                                       , int batchDay)
        {
            return PerformTask(nameof(BaseWaterConsumptionDetailController<TData, TDataManager>) + "." + nameof(GetEditData)
                       , ct =>
                       {
                           using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                           {
                               // An id with no stored record ends the task with a null-object
                               // error instead of a result.
                               TData model = mManager.GetData(readableDb, id);

                               if (model == null)
                               {
                                   return PackageTaskNullObjError<WaterConsumptionData<TData>>();
                               }

                               // Unlike the add path, the day's records are not counted here, so
                               // this method never sets IsMaxReach.
                               var toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                               var count = mProductionHelper.GetBirdsCount(readableDb, prodData, toTick);

                               var data = new WaterConsumptionData<TData>
                               {
                                   BirdCount = count
                               };
                               data.ModelData.Model = model;
                               data.ModelData.Properties = GetPropertiesWithData(data);
                               data.TotalAnimal = data.BirdCount.Total;
                               // The aims are refreshed for display, but the stored
                               // TotalWaterConsumption is kept and not recomputed from them.
                               InitDataDailyGoals(readableDb, data, prodData, batchDay);

                               return PackageTaskResult(data);
                           }
                       }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Get data for list controller.
        /// </summary>
        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData, int batchDay)
        {
            return PerformTask(nameof(BaseWaterConsumptionDetailController<TData, TDataManager>) + ".GetData"
                       , ct =>
                       {
                           using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                           {
                               long fromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                               long toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);

                               // CreateListResult already returns finished event args, so the
                               // result is only wrapped in a completed task while the unit of work
                               // is still open.
                               return Task.FromResult(CreateListResult(readableDb, prodData, fromTick, toTick));
                           }
                       }, null, TaskCreationOptions.DenyChildAttach);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Create list result wrapped as MilezoEventArgs.
        /// </summary>
        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(DatabaseUnitOfWork readableDb
                    , ProductionData prodData, long fromTick, long toTick)
        {
            MilezoEventArgs<List<DailyInputRecordData>> args = new MilezoEventArgs<List<DailyInputRecordData>>();
            List<DailyInputRecordData> result = new List<DailyInputRecordData>();

            // Raw records come from the whole tick range. A single bird count at the end tick is
            // shared by every row, raw and aggregated.
            List<TData> listData = mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);
            ProductionBirdCountData count = mProductionHelper.GetBirdsCount(readableDb, prodData, toTick);

            // Both property instances are reused for every row: Obj is reassigned and Initialize
            // is called again before each GetDisplay.
            WaterConsumptionPerBirdCalculatedProperty<TData> rawViewProp = new WaterConsumptionPerBirdCalculatedProperty<TData>(mAppSettings);
            ActivityTickProperty<TData> rightViewProp = new ActivityTickProperty<TData>(mTimezoneHelper);
            foreach (TData data in listData)
            {
                DailyInputRecordData inputData = new DailyInputRecordData();
                inputData.DailyInputID = data.Id;
                inputData.Type = RecordType.Record;

                // A temporary wrapper carries each raw record together with the day's animal
                // total, so the per-bird label can be computed from it.
                WaterConsumptionData<TData> rawData = new WaterConsumptionData<TData>();
                rawData.ModelData.Model = data;
                rawData.TotalAnimal = count.Total;
                rawViewProp.Obj = rawData;
                rawViewProp.Initialize();
                inputData.MainLabel = rawViewProp.GetDisplay();

                // The right label is built from the record itself, using the activity tick
                // property with the farm time zone helper.
                rightViewProp.Obj = data;
                rightViewProp.Initialize();
                inputData.RightLabel = rightViewProp.GetDisplay();

                result.Add(inputData);
            }

            // Aggregated rows are looked up by the day's start tick alone, not by a range. They
            // use a separate non-generic per-bird property and are appended after all raw rows.
            var aggrViewProp = new Datas.Aggregated.Properties.WaterConsumptionPerBirdCalculatedProperty(mAppSettings);
            foreach (LocationWaterConsumptionDailyAggr data in
                     mAggregateManager.GetDataByTick(readableDb, prodData.LocationId, fromTick))
            {
                DailyInputRecordData inputData = new DailyInputRecordData();
                inputData.DailyInputID = data.Id;
                inputData.Type = RecordType.AggregatedRecord;

                var aggrData = new Datas.Aggregated.WaterConsumptionDailyAggrData();
                aggrData.ModelData.Model = data;
                aggrData.TotalAnimal = count.Total;
                aggrViewProp.Obj = aggrData;
                aggrViewProp.Initialize();
                inputData.MainLabel = aggrViewProp.GetDisplay();

                result.Add(inputData);
            }

            // In debug builds only, an empty list gets one placeholder aggregated row with a fresh
            // random id and a fixed label.
            if (ApplicationInfo.BuildType == AppBuildType.Debug && result.Count == 0)
            {
                result.Add(new DailyInputRecordData()
                {
                    DailyInputID = Guid.NewGuid().ToString(),
                    Type = RecordType.AggregatedRecord,
                    MainLabel = "999 ml / animal"
                });
            }
            args.Data = result;

            return args;
        }

        /// <summary>
        /// Initialize new <see cref="TData"/> before adding new tData.
        /// </summary>
        protected virtual TData InitModel(ProductionData prodData, int batchDay)
        {
            // SourceType 1 lets the new record pass HasEditPermission and HasDeletePermission. The
            // activity tick is the current time placed within the batch day.
            TData model = new TData();
            model.SourceType = 1;
            model.LocationId = prodData.LocationId;
            model.ActivityTick = mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay);

            // Both toggles start as false rather than null, so UpdatePropsVisibility hides both
            // comment fields until a toggle is switched on.
            model.Additive = false;
            model.WaterTreatment = false;
            
            return model;
        }

        /// <summary>
        /// Initialize daily aim/goal for the model.
        /// </summary>
        protected virtual void InitDataDailyGoals(DatabaseUnitOfWork readableDb, WaterConsumptionData<TData> data,
                                                  ProductionData prodData, int batchDay)
        {
            // reset daily goal to default when using InitModel() because the data source can be changeable.
            data.AimForToday = null;
            data.AimForTodayMax = null;
            data.AimForTodayMin = null;

            // Only the first feed curve for the profile and root gender is used. With no curve,
            // all three aims remain null.
            var curveFeed = mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId,
                                                                    prodData.RootGender).FirstOrDefault();

            if (curveFeed is not null)
            {
                // Both lookups use batchDay as the start and end of the day range, so they return
                // only values for exactly that day, and only the first match is taken. Both values
                // must exist, or the aims stay null.
                var curveFeedValue = mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, curveFeed.Id, batchDay, batchDay).FirstOrDefault();
                var curveWaterValue = mCurveWaterValueManager.GetDataByProfileAndDayRange(readableDb,
                                        prodData.CurveProfileId, batchDay, batchDay).FirstOrDefault();

                if (curveFeedValue is not null && curveWaterValue is not null)
                {
                    // When both factor pairs are equal, a single aim is set and the min and max
                    // stay null. Example: factor 2, feed 100, reference factor 0.1 gives
                    // 2*100/1000 = 0.2, then 0.2*1.1 = 0.22.
                    if (curveWaterValue.MinFactor == curveWaterValue.MaxFactor &&
                        curveFeedValue.FeedPerAnimalMin == curveFeedValue.FeedPerAnimalMax)
                    {
                        var aimForTodayWaterConsumption = (curveWaterValue.MinFactor * curveFeedValue.FeedPerAnimalMin) / 1000m;
                        data.AimForToday = aimForTodayWaterConsumption * (decimal.One + prodData.ReferenceFactor);
                    }
                    else
                    {
                        // Otherwise only the min and max aims are set and AimForToday stays null.
                        // Example: factors 1.8 and 2.2, feed 90 and 110, reference factor 0 give
                        // 162/1000 = 0.162 and 242/1000 = 0.242.
                        var aimForTodayWaterConsumptionMin = (curveWaterValue.MinFactor * curveFeedValue.FeedPerAnimalMin) / 1000m;
                        data.AimForTodayMin = aimForTodayWaterConsumptionMin * (decimal.One + prodData.ReferenceFactor);
                        var aimForTodayWaterConsumptionMax = (curveWaterValue.MaxFactor * curveFeedValue.FeedPerAnimalMax) / 1000m;
                        data.AimForTodayMax = aimForTodayWaterConsumptionMax * (decimal.One + prodData.ReferenceFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Get properties for objProp and make it initialized with obj data and sign dirty data to mark as changed.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(WaterConsumptionData<TData> data)
        {
            // The manager supplies the model's own properties, already initialized. The per-bird
            // property is inserted at the index of the total property, pushing the total one place
            // right. If the total property is absent, no per-bird property is added.
            List<IObjProperty> listViewDataProperty = mManager.GetPropertyListAndInit(data.ModelData.Model);

            int index = listViewDataProperty.FindIndex(p => p.Metadata.Id == WaterConsumptionTotalProperty.METADATA_ID);
            if (index != -1)
            {
                var waterConsumptionPerBirdProperty = new WaterConsumptionPerBirdCalculatedProperty<TData>(mAppSettings);
                waterConsumptionPerBirdProperty.Obj = data;
                waterConsumptionPerBirdProperty.Initialize();
                listViewDataProperty.Insert(index, waterConsumptionPerBirdProperty);
            }
            
            // These three properties are appended at the end of the list.
            var additionalProps = new List<IObjProperty>()
            {
                new AimForTodayPerBirdProperty<TData>(mAppSettings),
                new OffsetPerBirdProperty<TData>(mAppSettings),
                new TotalAnimalProperty<TData>()
            };

            foreach(var prop in additionalProps)
            {
                ((prop as BaseObjProperty<WaterConsumptionData<TData>>).Obj) = data;
                prop.Initialize();
            }
            
            listViewDataProperty.AddRange(additionalProps);

            // The comment fields' visibility is settled before the read-only pass below.
            UpdatePropsVisibility(listViewDataProperty, data);

            //apply read only if max reach
            return listViewDataProperty.Select(p =>
            {
                // handle read only
                p.Metadata.ReadOnly = p.Metadata.ReadOnly
                       || !HasEditPermission(data.ModelData.Model) || data.IsMaxReach;
                // Read-only is only ever added here, never cleared. Any property already read-only
                // stays so, and all become read-only when edit permission fails or IsMaxReach is
                // set. The Select changes the same property objects, and ToList runs it for the
                // whole list.
                return p;
            }).ToList();
            
        }

        /// <summary>
        /// Calculate and set total water consumption of data.
        /// </summary>
        protected virtual decimal? CalculateTotalWaterConsumption(WaterConsumptionData<TData> data)
        {
            // A temporary aim property is bound to the data just to read its original aim for
            // today. The result is null when that aim is null; otherwise it is aim times
            // TotalAnimal, so an aim of 0.22 with 1000 animals gives 220.
            var aimForTodayPerBird = new AimForTodayPerBirdProperty<TData>(mAppSettings);
            aimForTodayPerBird.Obj = data;
            aimForTodayPerBird.Initialize();

            var aimForTodayPerBirdValue = aimForTodayPerBird.GetOriginalAimForToday();
            var count = data.TotalAnimal;

            return aimForTodayPerBirdValue == null ? null : aimForTodayPerBirdValue * count;
        }

        /// <summary>
        /// Make up obj and bind to list of props that need updating, which can be used to update final object.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, WaterConsumptionData<TData> data)
        {
            // The returned ids name the properties the page must refresh. The dirty marks record
            // what will count as changed on the model.
            var updateProps = new List<string>();

            // Total and per-bird values depend on each other. Editing either one refreshes the
            // other and the offset, and marks only the total dirty, since the per-bird value is
            // calculated.
            if (propertyMetaId == WaterConsumptionTotalProperty.METADATA_ID)
            {
                updateProps.Add(WaterConsumptionPerBirdCalculatedProperty.METADATA_ID);
                updateProps.Add(OffsetPerBirdProperty.METADATA_ID);

                data.ModelData.SetDirty(WaterConsumptionTotalProperty.METADATA_ID);
            }
            else if (propertyMetaId == WaterConsumptionPerBirdCalculatedProperty.METADATA_ID)
            {
                updateProps.Add(WaterConsumptionTotalProperty.METADATA_ID);
                updateProps.Add(OffsetPerBirdProperty.METADATA_ID);

                data.ModelData.SetDirty(WaterConsumptionTotalProperty.METADATA_ID);
            }
            else if (propertyMetaId == AdditiveUsedProperty.METADATA_ID)
            {
                // Switching the additive toggle clears its comment and marks it dirty. It then
                // re-evaluates visibility on data.ModelData.Properties, which must already be
                // populated or Find fails on null.
                data.ModelData.Model.AdditiveComment = string.Empty;
                data.ModelData.SetDirty(AdditiveUsedCommentProperty.METADATA_ID);

                updateProps.Add(AdditiveUsedCommentProperty.METADATA_ID);
                UpdatePropsVisibility(data.ModelData.Properties, data);

                data.ModelData.SetDirty(AdditiveUsedProperty.METADATA_ID);
            }
            else if (propertyMetaId == WaterTreatmentProperty.METADATA_ID)
            {
                // The water treatment toggle follows the same pattern: clear its comment, mark it
                // dirty, refresh its visibility, then mark the toggle itself dirty.
                data.ModelData.Model.WaterTreatmentComment = string.Empty;
                data.ModelData.SetDirty(WaterTreatmentCommentProperty.METADATA_ID);

                updateProps.Add(WaterTreatmentCommentProperty.METADATA_ID);
                UpdatePropsVisibility(data.ModelData.Properties, data);

                data.ModelData.SetDirty(WaterTreatmentProperty.METADATA_ID);
            }
            else
            {
                // Any other property only becomes dirty, with no dependent refresh.
                data.ModelData.SetDirty(propertyMetaId);
            }

            return updateProps;
        }

        /// <summary>
        /// Serialize instance state.
        /// </summary>
        public string SaveInstanceState(WaterConsumptionData<TData> data)
        {
            // Only the data object is serialized here; RestoreInstance replaces its property list
            // after deserializing.
            return data.Serialize();
        }

        /// <summary>
        /// Deserialize instance state.
        /// </summary>
        public WaterConsumptionData<TData> RestoreInstance(string value)
        {
            var data = value.Deserialize<WaterConsumptionData<TData>>();
            // The property list is rebuilt from the restored data, so read-only and visibility
            // follow the restored IsMaxReach, permission and toggle values.
            data.ModelData.Properties = GetPropertiesWithData(data);
            return data;
        }

        /// <summary>
        /// A comment field is visible only when its toggle holds true; a null or false toggle hides
        /// it. Comment properties missing from the list are skipped.
        /// </summary>
        private void UpdatePropsVisibility(List<IObjProperty> props, WaterConsumptionData<TData> data)
        {
            //update visible add comment when additive toggle value change
            var commentProp = props.Find(p => p.Metadata.Id == AdditiveUsedCommentProperty.METADATA_ID);
            if (commentProp != null)
            {
                commentProp.Metadata.Visible = data.ModelData.Model.Additive.HasValue
                                              && data.ModelData.Model.Additive.Value;
            }

            //update visible water treatment comment when water treatment toggle value change
            var commentWaterTreatmentProp = props.Find(p => p.Metadata.Id == WaterTreatmentCommentProperty.METADATA_ID);
            if (commentWaterTreatmentProp != null)
            {
                commentWaterTreatmentProp.Metadata.Visible = data.ModelData.Model.WaterTreatment.HasValue
                                              && data.ModelData.Model.WaterTreatment.Value;
            }
        }

        #endregion

        #region IDailyInputListController
        /// <summary>
        /// The interface call is forwarded to the inherited CancelAllRequests.
        /// </summary>
        void IDailyInputListController.CancelAllRequests()
        {
            CancelAllRequests();
        }
        #endregion
    }
}
