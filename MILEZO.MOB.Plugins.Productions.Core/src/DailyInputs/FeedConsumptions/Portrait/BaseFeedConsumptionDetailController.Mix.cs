/*
 * Builds the data behind the feed consumption daily input screens for one location and batch day:
 * a new entry, an edit of a stored entry, and the list of that day's records. Each public entry
 * point runs inside PerformTask with a readable database unit of work, reads the bird count at the
 * end of the batch day, builds the property list through GetPropertiesWithData, then fills the
 * feed curve goals and the animal total. Subclasses supply only how the animal total is set,
 * through the two abstract hooks. Edit and delete are limited to entries whose SourceType equals
 * ManualSourceType, and every property turns read-only when edit permission fails or the day's
 * entry limit is reached.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MOB.Common.TaskAction;
using MOB.Common.DB;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Properties;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Datas.Aggregated;
using MILEZO.MOB.Common;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait
{
    public abstract class BaseFeedConsumptionDetailController<TData, TDataManager>
        : BaseDailyInputDetailController<TData, TDataManager>, IDailyInputListController
        where TData : class, IFeedConsumption, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        /// <summary>
        /// SourceType given to every model created by InitModel; HasEditPermission and
        /// HasDeletePermission refuse any entry with another value.
        /// </summary>
        private const int ManualSourceType = 1;

        protected readonly MILEZO.MOB.Data.CurveProfiles.Feeds.CurveFeedManager mCurveFeedManager;
        protected readonly MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValueManager mCurveFeedValueManager;
        protected readonly MILEZO.MOB.Data.Productions.ProductionsHelper mProductionHelper;
        protected readonly MILEZO.MOB.Data.Settings.ApplicationSettings mAppSettings;
        /// <summary>
        /// Supplies the daily aggregated rows that CreateListResult appends after the raw entries.
        /// </summary>
        protected readonly MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.LocationFeedConsumptionDailyAggrManager mAggregateManager;
        protected readonly MILEZO.MOB.Data.Silos.SiloManager mSiloManager;
        protected readonly MILEZO.MOB.Data.Silos.SiloLocations.SiloLocationManager mSiloLocationManager;

        protected BaseFeedConsumptionDetailController(
            ITaskSchedulerProvider schedulerProvider,
            global::MOB.Common.DB.IDatabaseService dbService,
            TDataManager manager,
            MILEZO.MOB.Data.CurveProfiles.Feeds.CurveFeedManager curveFeedManager,
            MILEZO.MOB.Data.CurveProfiles.FeedValues.CurveFeedValueManager curveFeedValueManager,
            MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.LocationFeedConsumptionDailyAggrManager aggregateManager,
            MILEZO.MOB.Data.Productions.ProductionsHelper productionHelper,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            MILEZO.MOB.Data.Helper.FarmTimeZoneHelper timezoneHelper,
            MILEZO.MOB.Data.Silos.SiloManager siloManager,
            MILEZO.MOB.Data.Silos.SiloLocations.SiloLocationManager siloLocationManager
            ) : base(
            schedulerProvider,
            dbService,
            manager,
            timezoneHelper)
        {
            mAggregateManager = aggregateManager;
            mProductionHelper = productionHelper;
            mAppSettings = appSettings;
            mSiloManager = siloManager;
            mSiloLocationManager = siloLocationManager;
            mCurveFeedManager = curveFeedManager;
            mCurveFeedValueManager = curveFeedValueManager;
        }

        /// <summary>
        /// Fills the shared daily input title pattern with the feed consumption title and the batch
        /// day number.
        /// </summary>
        public virtual string GetTitle(int batchDay)
        {
            return string.Format(ProductionsStrings.DailyInput_Title, ProductionsStrings.DailyInput_FeedConsumption_Title, batchDay);
        }

        /// <summary>
        /// Prepares a new, unsaved entry for the batch day; nothing is written to the database
        /// here.
        /// </summary>
        public virtual Task<MilezoEventArgs<FeedConsumptionData<TData>>> GetAddData(ProductionData prodData, int batchDay)
        {
            return base.PerformTask("BaseFeedConsumptionDetailController.GetAddData", (ct) => {
                using (DatabaseUnitOfWork readableDb = this.mDbService.CreateReadable()) {
                    var model = InitModel(prodData, batchDay);

                    // Preselects the first linked silo that is configured, or null when there is
                    // none; a null value hides the silo property later.
                    var firstSilo = GetFirstConnectedAndConfiguredSilo(readableDb, prodData.LocationId);
                    model.SiloId = firstSilo;

                    long fromTick = this.mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    long toTick = this.mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    // Counts entries already stored in the day's tick range; once this reaches
                    // MAX_DAILY_INPUT_PER_DAY, IsMaxReach makes every property read-only.
                    int existingData = this.mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, fromTick, toTick).Count();

                    var data = new FeedConsumptionData<TData>();
                    data.IsMaxReach = existingData >= AppConstants.MAX_DAILY_INPUT_PER_DAY;
                    data.BirdCount = this.mProductionHelper.GetBirdsCount(readableDb, prodData, toTick);
                    data.ModelData.Model = model;
                    // Must come after IsMaxReach and BirdCount are set, because
                    // GetPropertiesWithData reads IsMaxReach when deciding read-only.
                    data.ModelData.Properties = GetPropertiesWithData(data);

                    // Goals and the animal total must be set before the total is computed, since
                    // CalculateTotalFeedConsumption reads data.TotalAnimal directly.
                    InitDataDailyGoals(readableDb, data, prodData, batchDay);
                    InitTotalAnimalsCount(data);
                    data.ModelData.Model.TotalFeedConsumption = CalculateTotalFeedConsumption(data);

                    return PackageTaskResult(data);
                }
            });
        }

        /// <summary>
        /// Creates a blank model marked as manual, placed in the location, with ActivityTick taken
        /// from the current time within the given batch day.
        /// </summary>
        protected virtual TData InitModel(ProductionData prodData, int batchDay)
        {
            var model = new TData();
            model.SourceType = ManualSourceType;
            model.LocationId = prodData.LocationId;
            model.ActivityTick = this.mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay);
            return model;
        }

        /// <summary>
        /// Clears all three goals first, so with no curve for the profile and gender, or no value
        /// for this day, none of them stays set. Only the first matching curve and the value for
        /// exactly batchDay are used.
        /// </summary>
        protected virtual void InitDataDailyGoals(DatabaseUnitOfWork readableDb, FeedConsumptionData<TData> data, ProductionData prodData, int batchDay)
        {
            data.AimForToday = null;
            data.AimForTodayMax = null;
            data.AimForTodayMin = null;
            var curveFeed = this.mCurveFeedManager.GetDataByProfileQuery(readableDb, prodData.CurveProfileId, prodData.RootGender).FirstOrDefault();
            if (curveFeed != null)
            {
                var feedValue = this.mCurveFeedValueManager.GetDataByFeedCurveAndDayRange(readableDb, curveFeed.Id, batchDay, batchDay).FirstOrDefault();
                if (feedValue != null)
                {
                    // Equal bounds give a single target, otherwise a min/max range; each is scaled
                    // by (1 + ReferenceFactor). Example: min 100, max 100, factor 0.05 gives
                    // AimForToday 105; min 80, max 90, factor 0.1 gives a range of 88 to 99.
                    if (feedValue.FeedPerAnimalMin == feedValue.FeedPerAnimalMax)
                    {
                        data.AimForToday = feedValue.FeedPerAnimalMin * (1 + prodData.ReferenceFactor);
                    }
                    else
                    {
                        data.AimForTodayMin = feedValue.FeedPerAnimalMin * (1 + prodData.ReferenceFactor);
                        data.AimForTodayMax = feedValue.FeedPerAnimalMax * (1 + prodData.ReferenceFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the location's silo links in the order GetDataByLocation returns them and returns
        /// the id of the first silo that exists and reports IsConfigured; links to missing silos
        /// are skipped, and null means none qualified.
        /// </summary>
        protected string GetFirstConnectedAndConfiguredSilo(
            DatabaseUnitOfWork readableDb, string locationId)
        {
            var dataDetails = this.mSiloLocationManager.GetDataByLocation(readableDb, locationId);
            foreach (var row in dataDetails)
            {
                var silo = this.mSiloManager.GetData(readableDb, row.SiloId);
                if (silo != null && silo.IsConfigured())
                {
                    return silo.Id;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the screen's property list: the manager's properties for the model, a per-bird
        /// property before the total, three calculated properties at the end, silo visibility, then
        /// the read-only rule applied to all.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(
            FeedConsumptionData<TData> data)
        {
            List<IObjProperty> props = this.mManager.GetPropertyListAndInit(data.ModelData.Model);

            // The per-bird property is inserted at the index of FeedConsumptionTotal so it appears
            // just before it; when that property is absent, the per-bird property is left out
            // entirely.
            var feedConsumptionTotalIndex = props.FindIndex(
                p => p.Metadata.Id == "FeedConsumptionTotal");
            if (feedConsumptionTotalIndex != -1)
            {
                var feedConsumptionPerBird = new FeedConsumptionPerBirdCalculatedProperty<TData>(this.mAppSettings)
                {
                    Obj = data
                };
                feedConsumptionPerBird.Initialize();
                props.Insert(feedConsumptionTotalIndex, feedConsumptionPerBird);
            }

            // These calculated properties read from the whole FeedConsumptionData wrapper rather
            // than the model, so each is bound to data before Initialize.
            var calcProps = new List<IObjProperty>()
            {
                new AimForTodayPerBirdProperty<TData>(this.mAppSettings),
                new OffsetPerBirdProperty<TData>(this.mAppSettings),
                new TotalAnimalProperty<TData>()
            };
            // Each entry must derive from BaseObjProperty<FeedConsumptionData<TData>>; otherwise
            // the as cast yields null and assigning Obj throws.
            foreach (var calcProp in calcProps)
            {
                (calcProp as BaseObjProperty<FeedConsumptionData<TData>>).Obj = data;
                calcProp.Initialize();
            }
            props.AddRange(calcProps);

            // The silo property is shown only when the model already holds a silo id, and receives
            // the location id under the "location" key.
            var siloIdProp = props.FirstOrDefault(p =>
                p.Metadata.Id == SiloIdProperty.METADATA_ID) as ITypeObjectObjProperty;
            if (siloIdProp != null)
            {
                siloIdProp.Metadata.Visible = !string.IsNullOrEmpty(data.ModelData.Model.SiloId);
                siloIdProp.Extras.Add("location", data.ModelData.Model.LocationId);
            }

            // Sets ReadOnly on the existing property objects; a property already read-only stays
            // so, and the rest become read-only without edit permission on the model or once
            // IsMaxReach is set. ToList forces this to run now.
            return props.Select(p =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !this.HasEditPermission(data.ModelData.Model) || data.IsMaxReach;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Total equals the unscaled per-animal aim times the animal count, or null when no aim is
        /// known. Example: an aim of 105 per animal and TotalAnimal 1000 give 105000. Reads
        /// data.TotalAnimal, so InitTotalAnimalsCount must run first.
        /// </summary>
        protected virtual decimal? CalculateTotalFeedConsumption(
            FeedConsumptionData<TData> data)
        {
            var prop = new AimForTodayPerBirdProperty<TData>(this.mAppSettings)
            {
                Obj = data
            };
            prop.Initialize();

            decimal? originalAimForToday = prop.GetOriginalAimForToday();

            decimal totalAnimal = data.TotalAnimal;

            return originalAimForToday == null ? (decimal?)null : (decimal)originalAimForToday * totalAnimal;
        }

        /// <summary>
        /// Lists the day's records; the task name passed to PerformTask differs from the method
        /// name.
        /// </summary>
        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(
            ProductionData prodData, int batchDay
            )
        {
            return base.PerformTask("BaseFeedConsumptionDetailController.GetData", (ct) => {
                using (DatabaseUnitOfWork readableDb = this.mDbService.CreateReadable()) {
                    long fromTick = this.mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    long toTick = this.mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    // The list is built synchronously while the readable unit of work is open,
                    // then wrapped in a completed task.
                    return Task.FromResult(CreateListResult(readableDb, prodData, fromTick, toTick));
                }
            });
        }

        /// <summary>
        /// Builds one record per raw entry in the tick range, each labelled with its per-bird value
        /// and its activity time, followed by one record per aggregated row. The two property
        /// objects are reused across rows by reassigning Obj and calling Initialize again for each.
        /// </summary>
        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(
            DatabaseUnitOfWork readableDb,
            ProductionData prodData,
            long fromTick,
            long toTick)
        {
            var result = new MilezoEventArgs<List<DailyInputRecordData>>();

            var datas = new List<DailyInputRecordData>();
            var rows = this.mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);
            var birdCount = this.mProductionHelper.GetBirdsCount(readableDb, prodData, toTick);
            var calculatedPerBirdProp = new FeedConsumptionPerBirdCalculatedProperty<TData>(this.mAppSettings);
            var activityTickProp = new ActivityTickProperty<TData>(this.mTimezoneHelper);
            foreach (var row in rows)
            {
                var record = new DailyInputRecordData();
                record.DailyInputID = row.Id;
                record.Type = RecordType.Record;

                var time = new FeedConsumptionData<TData>();
                time.ModelData.Model = row;

                // Lets the subclass set TotalAnimal on the wrapper before the per-bird label is
                // computed from it.
                this.HandleGenderRecordList(record, time, birdCount);

                calculatedPerBirdProp.Obj = time;
                calculatedPerBirdProp.Initialize();
                record.MainLabel = calculatedPerBirdProp.GetDisplay();

                activityTickProp.Obj = row;
                activityTickProp.Initialize();
                record.RightLabel = activityTickProp.GetDisplay();

                datas.Add(record);

            }

            var aggCalculatedPerBirdProp = new MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Datas.Aggregated.Properties.FeedConsumptionPerBirdCalculatedProperty(this.mAppSettings);
            // Aggregated rows are looked up by the day's start tick only, and each uses the total
            // bird count as its animal count.
            var aggRows = this.mAggregateManager.GetDataByTick(readableDb, prodData.LocationId, fromTick);
            foreach (var row in aggRows)
            {
                var record = new DailyInputRecordData();
                record.DailyInputID = row.Id;
                record.Type = RecordType.AggregatedRecord;

                var time = new FeedConsumptionDailyAggrData();
                time.ModelData.Model = row;
                time.TotalAnimal = birdCount.Total;

                aggCalculatedPerBirdProp.Obj = time;
                aggCalculatedPerBirdProp.Initialize();
                record.MainLabel = aggCalculatedPerBirdProp.GetDisplay();
                datas.Add(record);

            }

            // In debug builds an empty list receives one placeholder aggregated record with a
            // fresh GUID id and a fixed label.
            if (MILEZO.MOB.Common.ApplicationInfo.BuildType == MILEZO.MOB.Common.AppBuildType.Debug)
            {
                if (datas.Count == 0)
                {
                    datas.Add(new DailyInputRecordData()
                    {
                        DailyInputID = Guid.NewGuid().ToString(),
                        Type = RecordType.AggregatedRecord,
                        MainLabel = "999 g / animal"
                    });
                }
            }

            result.Data = datas;
            return result;
        }

        /// <summary>
        /// Marks the changed property dirty and returns the ids of the linked properties to ignore.
        /// A change to the total names the per-bird and offset properties; a change to the per-bird
        /// value names the total and offset and also marks the total dirty; any other id yields an
        /// empty list.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(
            string propertyMetaId,
            FeedConsumptionData<TData> data)
        {
            var propsToIgnore = new List<string>();
            if (propertyMetaId == "FeedConsumptionTotal")
            {
                propsToIgnore.Add(FeedConsumptionPerBirdCalculatedProperty.METADATA_ID);
                propsToIgnore.Add(OffsetPerBirdProperty.METADATA_ID);
            }
            else if (propertyMetaId == FeedConsumptionPerBirdCalculatedProperty.METADATA_ID)
            {
                propsToIgnore.Add("FeedConsumptionTotal");
                propsToIgnore.Add(OffsetPerBirdProperty.METADATA_ID);
                data.ModelData.SetDirty("FeedConsumptionTotal");
            }
            data.ModelData.SetDirty(propertyMetaId);
            return propsToIgnore;
        }

        /// <summary>
        /// Loads a stored entry for editing; a missing id returns the null-object error result. The
        /// stored TotalFeedConsumption is kept rather than recalculated, and IsMaxReach is not set
        /// here.
        /// </summary>
        public virtual Task<MilezoEventArgs<FeedConsumptionData<TData>>> GetEditData(
            string id,
            ProductionData prodData, int batchDay)
        {
            return base.PerformTask("BaseFeedConsumptionDetailController.GetEditData", (ct) => {
                using (DatabaseUnitOfWork readableDb = this.mDbService.CreateReadable()) {
                    var model = this.mManager.GetData(readableDb, id);
                    if (model == null)
                    {
                        return PackageTaskNullObjError<FeedConsumptionData<TData>>();
                    }

                    long toTick = this.mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    var birdCount = this.mProductionHelper.GetBirdsCount(readableDb, prodData, toTick);
                    var data = new FeedConsumptionData<TData>()
                    {
                        BirdCount = birdCount,
                        ModelData = { Model = model },
                    };
                    data.ModelData.Properties = GetPropertiesWithData(data);

                    InitDataDailyGoals(readableDb, data, prodData, batchDay);
                    InitTotalAnimalsCount(data);

                    return PackageTaskResult(data);
                }
            });
        }

        /// <summary>
        /// Must set data.TotalAnimal; called after BirdCount is assigned and before any total is
        /// calculated.
        /// </summary>
        protected abstract void InitTotalAnimalsCount(FeedConsumptionData<TData> data);

        /// <summary>
        /// Called for each raw row in CreateListResult before the per-bird label is computed, with
        /// the day's bird count.
        /// </summary>
        protected abstract void HandleGenderRecordList(
                DailyInputRecordData record,
                FeedConsumptionData<TData> data,
                ProductionBirdCountData birdCount);

        /// <summary>
        /// Serializes the whole wrapper so the screen can be restored later.
        /// </summary>
        public string SaveInstanceState(
            FeedConsumptionData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// Deserializes the wrapper and rebuilds the property list against it; daily goals and the
        /// animal total are not recomputed here.
        /// </summary>
        public FeedConsumptionData<TData> RestoreInstance(
            string value)
        {
            var data = value.Deserialize<FeedConsumptionData<TData>>();
            data.ModelData.Properties = this.GetPropertiesWithData(data);
            return data;
        }

        /// <summary>
        /// Null data has no permission; otherwise only manual entries that the base class also
        /// allows can be edited.
        /// </summary>
        public override bool HasEditPermission(TData data)
        {
            if (data != null)
            {
                return data.SourceType == ManualSourceType
                    && base.HasEditPermission(data);
            }
            return false;
        }

        /// <summary>
        /// Same rule as HasEditPermission, applied to deletion.
        /// </summary>
        public override bool HasDeletePermission(TData data)
        {
            if (data != null)
            {
                return data.SourceType == ManualSourceType
                    && base.HasDeletePermission(data);
            }
            return false;
        }

        /// <summary>
        /// Exposes the base class's request cancellation through IDailyInputListController.
        /// </summary>
        void IDailyInputListController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

    }
}
