/*
 * Serves the humidity daily-input screens for a production's location: it prepares a new reading
 * for a batch day, loads an existing reading for editing, and lists the day's raw readings
 * followed by aggregated outside-sensor averages. Each data getter runs inside PerformTask and
 * opens a readable unit of work. It builds a HumidityData whose property list comes from
 * GetPropertiesWithData, then fills the aim values from the curve profile through UpdateAimData.
 * Edit and delete rights depend on the reading's source type. Every property is forced read-only
 * when editing is refused or the day's input cap is reached. Saved instance state is a serialized
 * HumidityData, and its properties are rebuilt on restore.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MOB.Common;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities.Properties;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Properties;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities.Portrait
{
    /// <summary>
    /// Detail and list controller for humidity readings; the base class supplies the reading
    /// manager, database service, timezone helper, task running and request cancelling.
    /// </summary>
    public class HumidityDetailController : BaseDailyInputDetailController<LocationHumidity, LocationHumidityManager>, IDailyInputListController
    {
        readonly ProductionsHelper mProductionHelper;
        readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Source of the aggregated daily rows that CreateListResult appends after the raw
        /// readings.
        /// </summary>
        readonly LocationHumidityDailyAggrManager mAggregateManager;
        /// <summary>
        /// Curve profile values that UpdateAimData uses to set the day's aim and a default
        /// humidity.
        /// </summary>
        readonly CurveClimateValueManager mCurveClimateValueManager;

        #region ------------ UI info getters ------------
        /// <summary>
        /// Builds the screen title from the shared daily-input format, with the humidity title and
        /// the batch day as arguments.
        /// </summary>
        public virtual string GetTitle(int batchDay)
        {
            return string.Format(MILEZO.MOB.Plugins.Productions.Core.Resources.ProductionsStrings.DailyInput_Title, 
                                 MILEZO.MOB.Plugins.Productions.Core.Resources.ProductionsStrings.DailyInput_Humidity_Title, 
                                 batchDay);
        }

        /// <summary>
        /// A null reading or one with no source type returns false instead of throwing. Only
        /// FarmBookPro readings reach the base rules. GetPropertiesWithData also calls this to
        /// decide read-only flags.
        /// </summary>
        public override bool HasEditPermission(LocationHumidity data) 
        {
            // Humidity is only editable for manual input
            if (data != null 
                && data.SourceType.HasValue
                && data.SourceType.Value == (int)SourceType.FarmBookPro)
            {
                return base.HasEditPermission(data);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same source-type gate as HasEditPermission: anything other than a FarmBookPro
        /// reading cannot be deleted, whatever the base rules allow.
        /// </summary>
        public override bool HasDeletePermission(LocationHumidity data)
        {
            // Humidity is only deletable for manual input
            if (data != null 
                && data.SourceType.HasValue
                && data.SourceType.Value == (int)SourceType.FarmBookPro)
            {
                return base.HasDeletePermission(data);
            }
            else
            {
                return false;
            }
        }
        #endregion

        public HumidityDetailController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper timezoneHelper,
            LocationHumidityManager manager,
            CurveClimateValueManager curveClimateValueManager,
            LocationHumidityDailyAggrManager aggregateManager,
            ProductionsHelper productionHelper) :
            base(schedulerProvider, dbService, manager, timezoneHelper)
        {
            mAppSettings = appSettings;
            mAggregateManager = aggregateManager;
            mProductionHelper = productionHelper;
            mCurveClimateValueManager = curveClimateValueManager;
        }

        #region ------------ Data Getters/Processors ------------
        /// <summary>
        /// Gets the add data.
        /// </summary>
        /// <param name="prodData">Production data</param>
        /// <param name="batchDay">Batch day</param>
        /// <returns>The add data.</returns>
        public virtual Task<MilezoEventArgs<HumidityData>> GetAddData(ProductionData prodData, int batchDay)
        {
            // The task label is shared with GetEditData, so both requests run under the same name.
            return PerformTask("HumidityDetailController.GetData",
                (ct) => 
                {
                    using (var readable = mDbService.CreateReadable())
                    {
                        // A new reading starts as an outside-sensor, FarmBookPro reading for the
                        // location, stamped with the current time mapped into the requested batch
                        // day.
                        var humidity = new LocationHumidity() 
                        { 
                            LocationId = prodData.LocationId,
                            SensorPlacement = (int)SensorPlacement.Outside,
                            SourceType = (int)SourceType.FarmBookPro,
                            ActivityTick = mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay)
                        };

                        // Calculate batch day offset tick range (UTC)
                        long batchDayFromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                        long batchDayToTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                        // Counts the readings already stored for this location within the batch
                        // day's UTC tick range. Reaching AppConstants.MAX_DAILY_INPUT_PER_DAY sets
                        // IsMaxReach, and that makes every property read-only.
                        var recordCount = mManager.GetDataByTickRange(readable, prodData.LocationId, batchDayFromTick, batchDayToTick).Count();

                        var data = new HumidityData()
                        {
                            IsMaxReach = recordCount >= AppConstants.MAX_DAILY_INPUT_PER_DAY
                        };

                        data.ModelData.Model = humidity;
                        // Must come after IsMaxReach is set in the initializer above, because
                        // GetPropertiesWithData reads it when computing the read-only flags.
                        data.ModelData.Properties = GetPropertiesWithData(data);

                        // Fills the aim values and, because TodayHumidity is still unset on a new
                        // reading, gives it a default taken from the curve.
                        UpdateAimData(prodData, batchDay, readable, data);

                        return PackageTaskResult(data);
                    }

                }, 
                null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Reads the first curve value row for the production's profile whose day range is just
        /// batchDay. Equal min and max become a single aim, different ones become a min/max range,
        /// and no row clears all three aims. TodayHumidity is then filled only when empty: the
        /// midpoint of min and max if both are set, otherwise the single aim. For example, min 60
        /// and max 70 give a default of 65.
        /// </summary>
        protected virtual void UpdateAimData(ProductionData prodData, int batchDay, DatabaseUnitOfWork readableDb, HumidityData data)
        {
            const int tempSheightRefHumidityCount = 2;

            var curveClimateValueRecord = mCurveClimateValueManager.GetDataByProfileAndDayRange(readableDb,
                                              prodData.CurveProfileId, batchDay, batchDay).FirstOrDefault();

            if (curveClimateValueRecord != null)
            {
                // A flat target such as 65 to 65 is shown as one aim value, and AimForTodayMin and
                // AimForTodayMax are left untouched.
                if (curveClimateValueRecord.HumidityMin == curveClimateValueRecord.HumidityMax)
                    data.AimForToday = curveClimateValueRecord.HumidityMin;
                else
                {
                    data.AimForTodayMax = curveClimateValueRecord.HumidityMax;
                    data.AimForTodayMin = curveClimateValueRecord.HumidityMin;
                }
            }
            else
            {
                // With no curve row every aim is null, so the default below also stays null.
                data.AimForToday = null;
                data.AimForTodayMax = null;
                data.AimForTodayMin = null;
            }

            // Humidity = Humidity ?? (TempSheightRefMin + TempSheightRefMax) / 2
            if (!data.ModelData.Model.TodayHumidity.HasValue)
            {
                // Runs only when TodayHumidity has no value, so a value already stored on an
                // edited reading is never overwritten.
                data.ModelData.Model.TodayHumidity = 
                    (data.AimForTodayMin != null && data.AimForTodayMax != null) ? (data.AimForTodayMin + data.AimForTodayMax) / tempSheightRefHumidityCount : data.AimForToday;
            }
        }

        /// <summary>
        /// Gets the edit data.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="prodData">Production data</param>
        /// <returns>The edit data.</returns>
        public virtual Task<MilezoEventArgs<HumidityData>> GetEditData(string id, ProductionData prodData, int batchDay)
        {
            return PerformTask("HumidityDetailController.GetData",
                (ct) =>
                    {
                        using (var readable = mDbService.CreateReadable())
                        {
                            // An unknown id produces the base null-object error result rather than
                            // an exception.
                            var humidity = mManager.GetData(readable, id);

                            if (humidity == null)
                                return PackageTaskNullObjError<HumidityData>();

                            var data = new HumidityData();
                            data.ModelData.Model = humidity;
                            data.ModelData.Properties = GetPropertiesWithData(data);

                            // Aim values are recomputed on edit for display; the stored
                            // TodayHumidity is kept when it has a value.
                            UpdateAimData(prodData, batchDay, readable, data);

                            return PackageTaskResult(data);
                        }

                    }, 
                null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Gets the list data.
        /// </summary>
        /// <param name="prodData">Production data</param>
        /// <param name="batchDay">Batch day</param>
        /// <returns>The list data.</returns>
        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData, int batchDay)
        {
            // The list covers only the readings whose ticks fall within the batch day's start and
            // end ticks, computed from the production data.
            return PerformTask("HumidityDetailController.GetListData",
                (ct) => 
                { 
                    using (var readable = mDbService.CreateReadable())
                    {
                        // Calculate batch day offset tick range (UTC)
                        long batchDayFromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                        long batchDayToTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);

                        // Return list result
                        return Task.FromResult(CreateListResult(readable, prodData, batchDayFromTick, batchDayToTick));
                    }
                }, 
                null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Builds the list in two parts: first the raw readings in the tick range, each with a
        /// humidity main label and a time right label, then the aggregated rows marked
        /// AggregatedRecord with an average label.
        /// </summary>
        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(DatabaseUnitOfWork readableDb, ProductionData prodData, long fromTick, long toTick)
        {
            MilezoEventArgs<List<DailyInputRecordData>> result = new MilezoEventArgs<List<DailyInputRecordData>>();

            // Query raw data
            var Humiditys = mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);

            // Create property instance for list formatter
            var humidityProperty = new HumidityProperty();
            // The ActivityTickProperty uses the timezone helper, so the right label shows the
            // reading time in the farm's zone.
            var activityTickProperty = new ActivityTickProperty(mTimezoneHelper);

            // Create list data result
            var list = new List<DailyInputRecordData>();

            foreach (var humidity in Humiditys)
            {
                var recordData = new DailyInputRecordData();
                recordData.DailyInputID = humidity.Id;
                // One property object is reused for all readings; Obj must be reassigned and
                // Initialize called before GetDisplay, or the previous reading's text would be
                // shown.
                humidityProperty.Obj = humidity;
                humidityProperty.Initialize();
                recordData.MainLabel = humidityProperty.GetDisplay();
                activityTickProperty.Obj = humidity;
                activityTickProperty.Initialize();
                recordData.RightLabel = activityTickProperty.GetDisplay();
                list.Add(recordData);
            }

            var avgProperty = new AvgProperty();
            // Keeps aggregates for this location that cover the day's start tick and come from the
            // outside sensor. For example, an aggregate spanning ticks 100 to 200 is included when
            // fromTick is 150.
            var recordList = mAggregateManager.GetAllQuery(readableDb)
                             .Where(x => x.LocationId == prodData.LocationId && x.FromTick <= fromTick && x.ToTick >= fromTick)
                             .Where(x => x.SensorPlacement == (int)SensorPlacement.Outside)
                             .ToList();

            foreach (var aggregatedRecord in recordList)
            {
                var recordData = new DailyInputRecordData();
                recordData.DailyInputID = aggregatedRecord.Id;
                recordData.Type = RecordType.AggregatedRecord;
                avgProperty.Obj = aggregatedRecord;
                avgProperty.Initialize();
                recordData.MainLabel = avgProperty.GetDisplay();
                list.Add(recordData);
            }

            // In local builds only, an empty list gets one aggregated-type row with a fresh Guid
            // id and a fixed label, so the list is never empty there.
            if (ApplicationInfo.BuildType == AppBuildType.BuildFromLocal && list.Count == 0)
            {
                list.Add(new DailyInputRecordData() { DailyInputID = Guid.NewGuid().ToString(), Type = RecordType.AggregatedRecord, MainLabel = "999 %" });
            }

            result.Data = list;
            return result;
        }
        #endregion

        #region ------------ Properties Creation ------------
        /// <summary>
        /// Combines the manager's initialized properties for the reading with the aim and offset
        /// properties, which are bound to the whole HumidityData rather than to the reading.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(HumidityData data)
        {
            List<IObjProperty> properties = mManager.GetPropertyListAndInit(data.ModelData.Model);
            var list = new List<BaseObjProperty<HumidityData>> {
            new AimForTodayProperty(mAppSettings),
            new OffsetProperty()
            };

            foreach (var property in list)
            {
                property.Obj = data;
                property.Initialize();
            }

            properties.AddRange(list);

            // override readonly meta flag
            return properties.Select(p =>
                {
                    // A property ends up read-only if it already was, if the reading cannot be
                    // edited, or if the day's cap is reached; the flag is set on the existing
                    // objects, not on copies.
                    p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasEditPermission(data.ModelData.Model) || data.IsMaxReach;
                    return p;
                }).ToList();
        }

        /// <summary>
        /// Handles the on property changed.
        /// </summary>
        /// <returns>The on property changed.</returns>
        /// <param name="propertyMetaId">Property meta identifier.</param>
        /// <param name="data">Data.</param>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, HumidityData data)
        {
            // Marks the changed property dirty and returns the ids of the properties the view
            // should refresh. Only the humidity id triggers a refresh, of the offset property; any
            // other id returns an empty list.
            List<string> result = new List<string>();

            // Mark dirty
            data.ModelData.SetDirty(propertyMetaId);

            // Humidity changed
            if (propertyMetaId == "humidity")
            {
                // Update Offset 
                result.Add(OffsetProperty.METADATA_ID);
            }

            return result;
        }
        #endregion

        public string SaveInstanceState(HumidityData data)
        {
            // Serializes the whole HumidityData, including the model and the aim values, for the
            // platform's saved state.
            return data.Serialize();
        }

        public HumidityData RestoreInstance(string value)
        {
            var data = value.Deserialize<HumidityData>();
            // Properties are rebuilt rather than trusted from the saved string, so they bind to
            // the restored object and the read-only flags are computed again.
            data.ModelData.Properties = GetPropertiesWithData(data);
            return data;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class's CancelAllRequests.
        /// </summary>
        void IDailyInputListController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
