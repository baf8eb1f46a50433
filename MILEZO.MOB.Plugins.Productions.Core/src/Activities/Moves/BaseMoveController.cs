/*
 * Builds, validates and saves move activities for a location whose production is occupied.
 * GetAddData and GetEditData read the production state, bird count and earliest allowed date, then
 * pair the move with its form properties through GetPropertiesWithData. RestoreInstance uses the
 * same method to rebuild the properties after deserializing. CreateData validates against a
 * readable unit, then writes the move in a writable unit. When asked, it also writes a house-empty
 * record in that same unit, and both are committed with one Commit. The IsEdit flag, set by the
 * caller, decides whether Validate requires the target location to be empty.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves.Properties;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;

using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.Errors;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Moves
{
    /// <summary>
    /// TData is the move model; the house-empty and move-in type pairs name the models and their
    /// farm-context managers that this controller works with.
    /// </summary>
    public abstract class BaseMoveController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager, TMoveInData, TMoveInDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, IMove, new()
        where TDataManager : IFarmContextModelManager<TData>
        where THouseEmptyData : class, IHouseEmpty, new()
        where THouseEmptyDataManager : IFarmContextModelManager<THouseEmptyData>
        where TMoveInData : class, IMoveIn, new()
        where TMoveInDataManager : IFarmContextModelManager<TMoveInData>
    {
        public string Title => ProductionsStrings.Move_Title;
        /// <summary>
        /// Read on each call, so every property built later reflects the current permission;
        /// SetDisableProperty uses it to lock all fields.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_IN);

        protected readonly THouseEmptyDataManager mHouseEmptyManager;
        protected readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        protected readonly LocationManager mLocationManager;
        protected readonly TMoveInDataManager mMoveInManager;
        protected readonly AnimalCatcherManager mAnimalCatcherManager;
        protected readonly ProductionsHelper mProductionHelper;
        protected readonly ProductionsErrorHelper mErrorHelper;

        /// <summary>
        /// Defaults to false, so Validate applies the add-only target-location check unless the
        /// caller sets this before CreateData.
        /// </summary>
        public bool IsEdit
        {
            get;
            set;
        }

        public BaseMoveController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            TDataManager manager, THouseEmptyDataManager houseEmptyManager,
            FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager,
            TMoveInDataManager moveInManager, AnimalCatcherManager animalCatcherManager,
            ProductionsHelper productionHelper) : base(schedulerProvider, dbService, manager)
        {
            mHouseEmptyManager = houseEmptyManager;

            mFarmTimeZoneHelper = farmTimeZoneHelper;

            mLocationManager = locationManager;
            mMoveInManager = moveInManager;
            mAnimalCatcherManager = animalCatcherManager;
            mProductionHelper = productionHelper;
            // Created here rather than passed in, so every instance maps error codes through its
            // own helper.
            mErrorHelper = new ProductionsErrorHelper();
        }

        /// <summary>
        /// A null move gives false without opening a database unit; otherwise the answer depends
        /// only on the move's LocationId.
        /// </summary>
        public bool IsBFNIntegrated(TData data)
        {
            if (data == null)
            {
                return false;
            }
            using (var readableDb = mDbService.CreateReadable())
            {
                return mLocationManager.IsLocationHasBFNConnect(readableDb, data.LocationId);
            }
        }

        /// <summary>
        /// A move carries no source type, so it is never one synced from BFN.
        /// </summary>
        public bool IsSyncFromBFN(TData data)
        {
            return false;
        }

        /// <summary>
        /// Runs inside PerformTask. It returns an error result instead of data when the location's
        /// production is not occupied at the current UTC time.
        /// </summary>
        public virtual Task<MilezoEventArgs<MoveData<TData>>> GetAddData(string locationId)
        {
            return PerformTask("BaseMoveController.GetAddData", (ct) =>
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    // One tick is used for the production lookup, the bird count and the new
                    // move's ActivityTick, so all three describe the same instant.
                    long currentTick = DateTime.UtcNow.Ticks;

                    ProductionData prodData = mProductionHelper.GetLocationProductionData(readableDb, locationId, currentTick);

                    if (prodData.State != ProductionState.Occupied)
                    {
                        MobErrorInfo error = mErrorHelper.GetMobErrorInfo(ProductionsErrorCode.InvalidProductionStateError, MobErrorType.Error);
                        return PackageTaskError<MoveData<TData>>(error);
                    }

                    ProductionBirdCountData birdCount = mProductionHelper.GetBirdsCount(readableDb, prodData, currentTick);

                    TData move = new TData()
                    {
                        LocationId = locationId,
                        MoveInId = prodData.MoveInId,
                        ActivityTick = currentTick,
                    };

                    // A catcher is preselected only when the selected farm has exactly one; with
                    // none or several, SupportingServiceId stays unset for the user to pick.
                    if (mAnimalCatcherManager.GetDataQueryBySelectedFarm(readableDb).Count() == 1)
                    {
                        move.SupportingServiceId = mAnimalCatcherManager.GetDataQueryBySelectedFarm(readableDb).First().Id;
                    }

                    // The earliest date is one tick after the split if there was one, otherwise
                    // one tick after the production's root activity. For example, RootActivityTick
                    // 1000 with no split gives 1001, and SplitTick 5000 gives 5001.
                    long minDateTick = (prodData.SplitTick != null) ? prodData.SplitTick.Value + 1 : prodData.RootActivityTick + 1;

                    MoveData<TData> data = new MoveData<TData>()
                    {
                        MinDateTick = minDateTick,
                        BirdCount = birdCount,
                        ModelData = new ModelData<TData>()
                        {
                            Model = move,
                            Properties = GetPropertiesWithData(move, minDateTick)
                        }
                    };

                    return PackageTaskResult(data);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }
        /// <summary>
        /// Loads the stored move and reads the bird count and production state at the move's own
        /// ActivityTick, not at the current time. ActivityTick.Value throws if the stored move has
        /// no tick.
        /// </summary>
        public virtual Task<MilezoEventArgs<MoveData<TData>>> GetEditData(string id)
        {
            return PerformTask("BaseMoveController.GetEditData", (ct) =>
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    TData data = mManager.GetData(readableDb, id);

                    if (data == null)
                        return PackageTaskNullObjError<MoveData<TData>>();

                    ProductionBirdCountData birdCount = mProductionHelper.GetBirdsCount(readableDb, data.LocationId, data.ActivityTick.Value);

                    ProductionData prodData = mProductionHelper.GetLocationProductionData(readableDb, data.LocationId, data.ActivityTick.Value);

                    if (prodData.State != ProductionState.Occupied)
                    {
                        MobErrorInfo error = mErrorHelper.GetMobErrorInfo(ProductionsErrorCode.InvalidProductionStateError, MobErrorType.Error);
                        return PackageTaskError<MoveData<TData>>(error);
                    }

                    // MinDateTick is carried in the result, but the properties get -1 and so no
                    // date bound. RestoreInstance later applies MinDateTick, so a restored edit
                    // form does get the bound.
                    MoveData<TData> moveData = new MoveData<TData>()
                    {
                        MinDateTick = (prodData.SplitTick != null) ? prodData.SplitTick.Value + 1 : prodData.RootActivityTick + 1,
                        ModelData = new ModelData<TData>()
                        {
                            Model = data,
                            Properties = GetPropertiesWithData(data, -1)
                        },
                        BirdCount = birdCount
                    };

                    return PackageTaskResult(moveData);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }


        /// <summary>
        /// Both units stay open for the whole call. A validation error returns before any write,
        /// and a failure before Commit leaves nothing committed.
        /// </summary>
        public Task<MilezoEventArgs> CreateData(ModelData<TData> data, bool isSetHouseEmpty)
        {
            return PerformTask("BaseMoveController.CreateData", (ct) =>
            {
                using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable(), readableDb = mDbService.CreateReadable())
                {
                    MobErrorInfo error = Validate(readableDb, data);

                    if (error != null)
                        return PackageTaskError(error);

                    mManager.CreateBySelectedFarm(writableDb, data.Model);

                    if (isSetHouseEmpty)
                    {
                        // The house-empty record uses the move's location and move-in and is dated
                        // 10,000,000 ticks (one second) after the move. For example, a move at
                        // tick T gives T + 10,000,000, and a null move tick stays null.
                        THouseEmptyData houseEmpty = new THouseEmptyData()
                        {
                            LocationId = data.Model.LocationId,
                            MoveInId = data.Model.MoveInId,
                            ActivityTick = (data.Model.ActivityTick == null) ? null : (long?)(data.Model.ActivityTick + 10000000),
                        };

                        mHouseEmptyManager.CreateBySelectedFarm(writableDb, houseEmpty);
                    }

                    // A single commit covers both the move and the optional house-empty record.
                    writableDb.Commit();

                    return Task.FromResult(new MilezoEventArgs());
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// The returned string is what RestoreInstance expects.
        /// </summary>
        public string SaveInstanceState(MoveData<TData> data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// The deserialized properties are replaced by a fresh list built from the model and the
        /// saved MinDateTick, so the date bound and the read-only state come from the current
        /// rules.
        /// </summary>
        public MoveData<TData> RestoreInstance(string value)
        {
            MoveData<TData> data = value.Deserialize<MoveData<TData>>();
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// The base version only marks the changed property dirty and asks for no other field to be
        /// refreshed; overrides can return dependent property ids.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, MoveData<TData> data)
        {
            List<string> updatingProps = new List<string>();
            data.ModelData.SetDirty(propertyMetaId);

            return updatingProps;
        }

        /// <summary>
        /// Builds the properties from the manager; the activity date may not be earlier than
        /// minDateTick (edits pass -1, which sets no bound), and without write permission every
        /// field is read-only.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData move, long minDateTick)
        {
            var properties = mManager.GetPropertyListAndInit(move);
            // The bound is set only when the activity-tick property exists and is a date-time
            // property; otherwise the list is returned without a minimum.
            if (properties.Find(p => p.Metadata.Id == ActivityTickProperty.METADATA_ID) is ITypeDateTimeObjProperty dateProp)
            {
                dateProp.Min = minDateTick;
            }
            // SetDisableProperty changes each property's metadata in place and returns the same
            // object.
            return properties.Select(SetDisableProperty).ToList();
        }

        #region Validation

        /// <summary>
        /// Model-level validation runs first, and its error wins. On add only, the target location
        /// must have an Empty production at the current UTC time. Otherwise
        /// MoveTargetLocationNotEmptyError is returned.
        /// </summary>
        protected override MobErrorInfo Validate(DatabaseUnitOfWork readableDb, ModelData<TData> data)
        {
            MobErrorInfo error = data.Validate();
            if (error != null)
                return error;

            if (!IsEdit)
            {
                ProductionData prodData = mProductionHelper.GetLocationProductionData(readableDb, data.Model.TargetLocationId, DateTime.UtcNow.Ticks);
                if (prodData.State != ProductionState.Empty)
                {
                    return mErrorHelper.GetMobErrorInfo(ProductionsErrorCode.MoveTargetLocationNotEmptyError, MobErrorType.Error);
                }
            }

            return null;
        }

        private IObjProperty SetDisableProperty(IObjProperty p)
        {
            // This can only turn ReadOnly on. A field already read-only stays so even with write
            // permission.
            p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
            return p;
        }

        #endregion
    }
}
