/*
 * Builds the view data for adding, editing and listing egg-weight daily inputs of one location on
 * one batch day. Each public fetch runs inside PerformTask with its own readable database unit. It
 * wraps the model in an EggWeightData, attaches the property list through GetPropertiesWithData,
 * and then lets the subclass fill the daily goals through InitDataDailyGoals. The properties keep
 * a reference to that same EggWeightData, so goals written after the properties are built are
 * still seen when their values are read. HandleOnPropertyChanged tells the view which derived
 * fields to refresh, and SaveInstanceState and RestoreInstance round-trip the data as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Common;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait
{
    /// <summary>
    /// Holder handed to the summary properties as their Obj: the stored model with its property
    /// list, plus two values that are not part of the model.
    /// </summary>
    public class EggWeightData<T> where T : IEggWeight
    {
        public ModelData<T> ModelData { get; set; }

        /// <summary>
        /// Set only by GetAddData; when true, GetPropertiesWithData makes every property read-only.
        /// </summary>
        public bool IsMaxReach { get; set; }

        /// <summary>
        /// Filled by the subclass in InitDataDailyGoals; while it is null, OffsetProperty yields no
        /// value.
        /// </summary>
        public decimal? AimForToday { get; set; }

        public EggWeightData()
        {
            ModelData = new ModelData<T>();
        }
    }

    public abstract class BaseEggWeightDetailController<TData, TDataManager> : BaseDailyInputDetailController<TData, TDataManager>, IDailyInputListController
        where TData : class, IEggWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly ApplicationSettings mAppSettings;
        protected readonly CurveEggValueManager mCurveEggValueManager;

        public virtual string GetTitle(int batchDay)
        {
            return string.Format(ProductionsStrings.DailyInput_Title, ProductionsStrings.DailyInput_EggWeight_Title, batchDay);
        }

        protected BaseEggWeightDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager manager,
            ProductionsHelper productionHelper, FarmTimeZoneHelper timezoneHelper, ApplicationSettings appSettings, CurveEggValueManager curveEggValueManager) : base(schedulerProvider, dbService, manager, timezoneHelper)
        {
            mProductionHelper = productionHelper;
            mAppSettings = appSettings;
            mCurveEggValueManager = curveEggValueManager;
        }

        public virtual Task<MilezoEventArgs<EggWeightData<TData>>> GetAddData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseEggWeightDetailController.GetAddData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var model = InitModel(prodData, batchDay);

                    // The day's record count comes from the manager's query over this batch day's
                    // start and end ticks for the location, and feeds the limit check below.
                    var batchDayStartTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var batchDayEndTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);
                    var numOfRecordsInBatchDay = mManager.GetDataQueryByTickRange(readableDb, prodData.LocationId, batchDayStartTick, batchDayEndTick).Count();

                    var data = new EggWeightData<TData>();
                    // Must be set before the properties are built two lines down, because their
                    // read-only flags are fixed there from this value.
                    data.IsMaxReach = numOfRecordsInBatchDay >= AppConstants.MAX_DAILY_INPUT_PER_DAY;
                    data.ModelData.Model = model;
                    data.ModelData.Properties = GetPropertiesWithData(data);
                    // Runs after the properties are built, which works because they hold data
                    // itself, so an AimForToday set here is read when the offset is computed.
                    InitDataDailyGoals(readableDb, data, prodData, batchDay);

                    return PackageTaskResult(data);
                }
            });
        }

        public virtual Task<MilezoEventArgs<EggWeightData<TData>>> GetEditData(string id, ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseEggWeightDetailController.GetEditData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var model = mManager.GetData(readableDb, id);

                    // An unknown id gives a null-object error result instead of data.
                    if (model == null)
                    {
                        return PackageTaskNullObjError<EggWeightData<TData>>();
                    }

                    // IsMaxReach stays false here, so the daily limit never locks editing of an
                    // existing record; only metadata and edit permission do.
                    var data = new EggWeightData<TData>();

                    data.ModelData.Model = model;
                    data.ModelData.Properties = GetPropertiesWithData(data);
                    InitDataDailyGoals(readableDb, data, prodData, batchDay);

                    return PackageTaskResult(data);
                }
            });
        }

        public virtual Task<MilezoEventArgs<List<DailyInputRecordData>>> GetListData(ProductionData prodData, int batchDay)
        {
            return PerformTask("BaseEggWeightDetailController.GetData", ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var batchDayStartTick = mProductionHelper.GetBatchDayStartTick(prodData, batchDay);
                    var batchDayEndTick = mProductionHelper.GetBatchDayEndTick(prodData, batchDay);

                    // CreateListResult works synchronously, so its result is wrapped in a
                    // completed task.
                    return Task.FromResult(CreateListResult(readableDb, prodData, batchDayStartTick, batchDayEndTick));
                }
            });
        }

        protected abstract void InitDataDailyGoals(DatabaseUnitOfWork readableDb, EggWeightData<TData> data, ProductionData prodData, int batchDay);

        /// <summary>
        /// Produces one line per record in the tick range, with the average egg weight as the main
        /// label and the activity time as the right label. A single instance of each property is
        /// reused, with Obj reassigned and Initialize called again for every record.
        /// </summary>
        protected virtual MilezoEventArgs<List<DailyInputRecordData>> CreateListResult(DatabaseUnitOfWork readableDb, ProductionData prodData, long fromTick, long toTick)
        {
            var taskResult = new MilezoEventArgs<List<DailyInputRecordData>>();

            var models = mManager.GetDataByTickRange(readableDb, prodData.LocationId, fromTick, toTick);

            var retData = new List<DailyInputRecordData>();

            var avgEggWeightProp = new AvgEggWeightProperty<TData>(mAppSettings);
            var activityTickProp = new ActivityTickProperty<TData>(mTimezoneHelper);

            foreach (var m in models)
            {
                var data = new DailyInputRecordData();

                data.DailyInputID = m.Id;

                // The average property expects the EggWeightData wrapper, while the activity tick
                // property takes the model directly.
                var eggWeightData = new EggWeightData<TData>();
                eggWeightData.ModelData.Model = m;
                avgEggWeightProp.Obj = eggWeightData;
                avgEggWeightProp.Initialize();
                data.MainLabel = avgEggWeightProp.GetDisplay();

                activityTickProp.Obj = m;
                activityTickProp.Initialize();
                data.RightLabel = activityTickProp.GetDisplay();

                retData.Add(data);
            }

            taskResult.Data = retData;

            return taskResult;
        }

        /// <summary>
        /// A new record starts at the current time of the batch day, for the production's location.
        /// </summary>
        protected virtual TData InitModel(ProductionData prodData, int batchDay)
        {
            var data = new TData();

            data.LocationId = prodData.LocationId;

            data.ActivityTick = mProductionHelper.GetBatchDayCurrentTimeTick(prodData, batchDay);

            return data;
        }

        protected virtual List<IObjProperty> GetPropertiesWithData(EggWeightData<TData> data)
        {
            // Model properties come from the manager; the three summary properties are then bound
            // to data and appended after them.
            List<IObjProperty> modelProps = mManager.GetPropertyListAndInit(data.ModelData.Model);

            var objProps = new List<BaseObjProperty<EggWeightData<TData>>>()
            {
                new AvgEggWeightProperty<TData>(mAppSettings),
                new AimForTodayProperty<TData>(mAppSettings),
                new OffsetProperty<TData>(mAppSettings),
            };

            foreach (var p in objProps)
            {
                p.Obj = data;
                p.Initialize();
            }

            modelProps.AddRange(objProps);

            var retList = new List<IObjProperty>(modelProps.Select(p =>
            {
                // A property ends up read-only if its metadata already says so, the user cannot
                // edit this model, or the day's input limit is reached.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasEditPermission(data.ModelData.Model) || data.IsMaxReach;
                return p;
            }));

            return retList;
        }

        /// <summary>
        /// Marks the changed field dirty and returns the ids of fields whose values depend on it,
        /// so the caller can refresh them. For example, a change to the total weight returns the
        /// average and offset ids, while any other id returns an empty list.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, EggWeightData<TData> data)
        {
            var retList = new List<string>();

            data.ModelData.SetDirty(propertyMetaId);

            if (propertyMetaId == NumOfWeighedEggProperty.METADATA_ID || propertyMetaId == TotalWeightProperty.METADATA_ID)
            {
                retList.Add(AvgEggWeightProperty.METADATA_ID);
                retList.Add(OffsetProperty.METADATA_ID);
            }

            return retList;
        }

        public string SaveInstanceState(EggWeightData<TData> data)
        {
            return data.Serialize();
        }

        public EggWeightData<TData> RestoreInstance(string value)
        {
            // Properties are rebuilt after deserializing so they point at the restored object and
            // get fresh read-only flags.
            var data = value.Deserialize<EggWeightData<TData>>();

            data.ModelData.Properties = GetPropertiesWithData(data);

            return data;
        }

        /// <summary>
        /// Explicit interface member that forwards to the base class cancellation.
        /// </summary>
        void IDailyInputListController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
