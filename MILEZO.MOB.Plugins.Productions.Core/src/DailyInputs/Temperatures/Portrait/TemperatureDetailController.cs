/*
 * Supplies the data behind the temperature daily-input screens for one production batch day: a new
 * record, an existing record for editing, and the day's list of entries. Each public loader runs
 * on the base task runner, opens a readable database unit, builds a TemperatureData wrapper and
 * binds editable properties to it. UpdateAimData fills the day's target from the curve profile and
 * may prefill today's temperature. GetPropertiesWithData must run after IsMaxReach and permissions
 * are known, because it uses them to lock fields; RestoreInstance calls it again so the properties
 * bind to the restored object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures.Properties;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Portrait
{
    public class TemperatureDetailController : BaseDailyInputDetailController<LocationTemperature,
        LocationTemperatureManager>, IDailyInputListController
    {
        /// <summary>
        /// Helper for batch-day ticks; the other fields supply display settings, daily aggregates
        /// and curve targets.
        /// </summary>
        private readonly ProductionsHelper mProductionHelper;
        private readonly ApplicationSettings mAppSettings;
        private readonly LocationTemperatureDailyAggrManager mAggregateManager;
        private readonly CurveClimateValueManager mCurveClimateValueManager;

        public virtual string GetTitle(int batchDay)
        {
            return string.Format(ProductionsStrings.DailyInput_Title, ProductionsStrings.DailyInput_Temperature_Title,
                batchDay);
        }

        /// <summary>
        /// Only records whose source is FarmBookPro can be edited; a null record returns false
        /// before the base check is reached.
        /// </summary>
        public override bool HasEditPermission(LocationTemperature data)
        {
            return data != null && data.SourceType == (int)SourceType.FarmBookPro && base.HasEditPermission(data);
        }

        /// <summary>
        /// Uses the same FarmBookPro source rule as HasEditPermission, so imported records can be
        /// neither edited nor deleted.
        /// </summary>
        public override bool HasDeletePermission(LocationTemperature data)
        {
            return data != null && data.SourceType == (int)SourceType.FarmBookPro && base.HasDeletePermission(data);
        }

        public TemperatureDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            ApplicationSettings appSettings, FarmTimeZoneHelper timezoneHelper, LocationTemperatureManager manager,
            CurveClimateValueManager curveClimateValueManager,
            LocationTemperatureDailyAggrManager aggregateManager, ProductionsHelper productionHelper)
            : base(schedulerProvider, dbService, manager, timezoneHelper)
        {
            mAppSettings = appSettings;
            mAggregateManager = aggregateManager;
            mProductionHelper = productionHelper;
            mCurveClimateValueManager = curveClimateValueManager;
        }

        public Task<MilezoEventArgs<TemperatureData>> GetAddData(ProductionData prodData,
            int batchDay)
        {
            return PerformTask(nameof(TemperatureDetailController) + ".GetData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // The new record defaults to the inside sensor and the FarmBookPro source, so
                    // it passes HasEditPermission. Its time is the current moment placed on the
                    // chosen batch day.
                    var model = new LocationTemperature
                    {
                        LocationId = prodData.LocationId,
                        SensorPlacement = (int)SensorPlacement.Inside,
                        SourceType = (int)SourceType.FarmBookPro,
                        ActivityTick = mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay),
                    };

                    var startBatchDayTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var endBatchDayTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    // Counts the location's records that fall within the batch day's start and end
                    // ticks, to enforce the daily entry limit.
                    int count = mManager.GetDataByTickRange(db, prodData.LocationId, startBatchDayTick, endBatchDayTick).Count();

                    // IsMaxReach must be set before GetPropertiesWithData runs, because that
                    // method makes every field read-only once the limit is reached.
                    var data = new TemperatureData { IsMaxReach = count >= AppConstants.MAX_DAILY_INPUT_PER_DAY };

                    data.ModelData.Model = model;
                    data.ModelData.Properties = GetPropertiesWithData(data);
                    UpdateAimData(prodData, batchDay,db,data);

                    return PackageTaskResult(data);
                }
            });
        }

        /// <summary>
        /// Reads the curve profile values for this single batch day. When min equals max it shows a
        /// single target; otherwise it shows a range. When the curve has no row, all three targets
        /// are cleared.
        /// </summary>
        protected virtual void UpdateAimData(ProductionData prodData, int batchDay, DatabaseUnitOfWork readableDb,TemperatureData data)
        {
            // Divisor used to average the curve's min and max.
            var lastDay = 2;
            var curveMinMax =
                mCurveClimateValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId, batchDay,
                    batchDay).FirstOrDefault();
            if (curveMinMax != null)
            {
                if (curveMinMax.TemperatureMin == curveMinMax.TemperatureMax)
                {
                    data.AimForToday = curveMinMax.TemperatureMin;
                }
                else
                {
                    data.AimForTodayMax = curveMinMax.TemperatureMax;
                    data.AimForTodayMin = curveMinMax.TemperatureMin;
                }
            }
            else
            {
                data.AimForToday = null;
                data.AimForTodayMax = null;
                data.AimForTodayMin = null;
            }

            //AutoGenerateValueForToday
            if (!data.ModelData.Model.TodayTemperature.HasValue)
            {
                // Prefills only an empty temperature. It uses the midpoint of min and max, for
                // example (20 + 24) / 2 = 22. If either bound is null, the lifted sum is null, so
                // the single AimForToday value is used instead.
                data.ModelData.Model.TodayTemperature = (data.AimForTodayMin + data.AimForTodayMax) / lastDay ??
                                                        data.AimForToday;
            }
        }

        public virtual Task<MilezoEventArgs<TemperatureData>> GetEditData(string id,
            ProductionData prodData,
            int batchDay)
        {
            return PerformTask(nameof(TemperatureDetailController) + ".GetData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // Looks the record up by id. Limit and permission flags come from a fresh
                    // TemperatureData, so IsMaxReach stays at its default here.
                    var model = mManager.GetData(db, id);

                    // A missing id gives the base null-object error instead of a result.
                    if (model == null)
                        return PackageTaskNullObjError<TemperatureData>();

                    var data = new TemperatureData();
                    data.ModelData.Model = model;
                    data.ModelData.Properties = GetPropertiesWithData(data);
                    UpdateAimData(prodData, batchDay, db, data);
                    return PackageTaskResult(data);
                }
            });
        }

        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData,
            int batchDay)
        {
            return PerformTask(nameof(TemperatureDetailController) + ".GetListData", (ct) =>
            {
                using (var db = mDbService.CreateReadable())
                {
                    // The list covers the same batch-day tick window that GetAddData uses for its
                    // limit count.
                    var fromTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var toTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    return Task.FromResult(CreateListResult(db, prodData, fromTick, toTick));
                }
            });
        }

        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(DatabaseUnitOfWork readableDb,
            ProductionData prodData, long fromTick, long toTick)
        {
            var result = new MilezoEventArgs<List<DailyInputRecordData>>();

            // Raw records come first, each labelled with its temperature and its local time. One
            // property instance of each kind is reused, so Obj must be reassigned and Initialize
            // called again for every record.
            var list = mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);
            var prop = new TemperatureProperty(mAppSettings);
            var tickProp = new ActivityTickProperty(mTimezoneHelper);
            var dataList = new List<DailyInputRecordData>();

            foreach (var day in list)
            {
                var record = new DailyInputRecordData();
                record.DailyInputID = day.Id;
                prop.Obj = day;
                prop.Initialize();
                record.MainLabel = prop.GetDisplay();
                tickProp.Obj = day;
                tickProp.Initialize();
                record.RightLabel = tickProp.GetDisplay();
                dataList.Add(record);
            }

            var rainProp = new MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures.Properties.AvgProperty(mAppSettings);
            // Adds inside-sensor daily aggregates whose window contains the batch day's start
            // tick. Their records are marked AggregatedRecord and show only the average value,
            // with no time label.
            var climates = mAggregateManager.GetAllQuery(readableDb)
                .Where(x => x.LocationId == prodData.LocationId && x.FromTick <= fromTick && x.ToTick >= fromTick && x.SensorPlacement == (int) SensorPlacement.Inside).ToList();
            foreach (var day in climates)
            {
                var record = new DailyInputRecordData();
                record.DailyInputID = day.Id;
                record.Type = RecordType.AggregatedRecord;
                rainProp.Obj = day;
                rainProp.Initialize();
                record.MainLabel = rainProp.GetDisplay();
                dataList.Add(record);
            }

            // On emulator builds only, an empty list gets a placeholder aggregated row with a
            // random id, so the list is never blank there.
            if (ApplicationInfo.BuildType == AppBuildType.Emulator && dataList.Count == 0)
            {
                dataList.Add(new DailyInputRecordData()
                {
                    DailyInputID = Guid.NewGuid().ToString(),
                    Type = RecordType.AggregatedRecord,
                    MainLabel = "999 C"
                });
            }

            result.Data = dataList;
            return result;
        }

        /// <summary>
        /// Combines the manager's properties for the record with the aim and offset properties.
        /// These two bind to the whole TemperatureData, so they can read its aim values.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TemperatureData data)
        {
            var properties = mManager.GetPropertyListAndInit(data.ModelData.Model);
            var prop = new List<BaseObjProperty<TemperatureData>>
            {
                new AimForTodayProperty(mAppSettings),
                new OffsetProperty(mAppSettings),
            };

            foreach (var p in prop)
            {
                p.Obj = data;
                p.Initialize();
            }

            properties.AddRange(prop);

            return properties.Select(p =>
            {
                // Read-only can only be switched on here, never off. A field is locked if it was
                // already read-only, if the record isn't editable, or if the daily limit is
                // reached.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasEditPermission(data.ModelData.Model) ||
                                      data.IsMaxReach;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Marks the changed property dirty. Returns the ids of other properties the caller must
        /// refresh: a temperature change returns the offset id, and any other id returns an empty
        /// list.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, TemperatureData data)
        {
            var modifiedPropMetaIds = new List<string>();

            data.ModelData.SetDirty(propertyMetaId);

            switch (propertyMetaId)
            {
                case TemperatureProperty.METADATA_ID:
                    //update offset value
                    modifiedPropMetaIds.Add(OffsetProperty.METADATA_ID);
                    break;

            }

            return modifiedPropMetaIds;
        }

        #region Save state

        public string SaveInstanceState(TemperatureData data)
        {
            var state = data.Serialize();
            return state;
        }

        public TemperatureData RestoreInstance(string value)
        {
            // Properties are rebuilt after deserializing, so their Obj points at the restored
            // instance and their read-only flags are worked out again.
            var data = value.Deserialize<TemperatureData>();

            data.ModelData.Properties = GetPropertiesWithData(data);

            return data;
        }

        #endregion

        /// <summary>
        /// Explicit interface member that forwards to the base cancellation, so list callers can
        /// stop pending loads.
        /// </summary>
        void IDailyInputListController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
