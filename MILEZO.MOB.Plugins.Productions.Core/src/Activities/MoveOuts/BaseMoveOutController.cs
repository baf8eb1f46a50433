/*
 * Serves the add and edit screens for a move-out activity, generic over the move-out model, its
 * manager, and the matching house-empty model and manager. GetAddData and GetEditData each open a
 * readable unit of work, load or build the model, compute the earliest allowed move-out tick and
 * wrap the model with its properties in a MoveOutData. GetPropertiesWithData is the one place that
 * builds those properties, so add, edit and RestoreInstance all get the same date limit and
 * permission-driven read-only flags. CreateData validates and writes the move-out, optionally with
 * a house-empty record, in one writable unit of work. Delete permission combines the write
 * permission with the location's BFN connection.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts
{
    public abstract partial class BaseMoveOutController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager> : BaseActivityController<TData, TDataManager>
        where TData : class, IMoveOut, new()
        where TDataManager : IFarmContextModelManager<TData>

        where THouseEmptyData : class, IHouseEmpty, new()
        where THouseEmptyDataManager : IFarmContextModelManager<THouseEmptyData>
    {
        /// <summary>
        /// Used by CreateData to create the optional house-empty record inside the same unit of
        /// work as the move-out.
        /// </summary>
        protected readonly THouseEmptyDataManager mHouseEmptyManager;
        protected readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        protected readonly LocationManager mLocationManager;
        protected readonly AnimalCatcherManager mAnimalCatcherManager;
        protected readonly ProductionsHelper mProductionHelper;
        /// <summary>
        /// Built in the constructor rather than injected; it turns error codes into the
        /// MobErrorInfo passed to PackageTaskError.
        /// </summary>
        protected readonly ProductionsErrorHelper mErrorHelper;

        public string Title => ProductionsStrings.MoveOut_Title;

        /// <summary>
        /// Virtual so a derived controller can use a different permission; GetPropertiesWithData
        /// reads it for every property it builds.
        /// </summary>
        public virtual bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MOVE_OUT);

        /// <summary>
        /// Deletion needs write permission and a location without a BFN connection; each call opens
        /// its own readable unit of work through IsBFNIntegrated.
        /// </summary>
        public virtual bool HasDeletePermission(TData data) => HasWritePermission && !IsBFNIntegrated(data);

        public BaseMoveOutController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TDataManager manager, THouseEmptyDataManager houseEmptyManager,FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager, AnimalCatcherManager animalCatcherManager, ProductionsHelper productionHelper) : base(schedulerProvider, dbService, manager)
        {
            mHouseEmptyManager = houseEmptyManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mLocationManager = locationManager;
            mAnimalCatcherManager = animalCatcherManager;
            mProductionHelper = productionHelper;

            mErrorHelper = new ProductionsErrorHelper();
        }


        /// <summary>
        /// Builds a new, unsaved move-out for the location, stamped with the current UTC tick for
        /// both activity and start of loading, and prefilled with the helper's bird count at that
        /// tick.
        /// </summary>
        public virtual Task<MilezoEventArgs<MoveOutData<TData>>> GetAddData(string locationId)
        {
            return PerformTask("BaseMoveOutController.GetAddData", (ct) =>
            {
                using (var uow = mDbService.CreateReadable())
                {
                    // One tick is used for the production lookup, the bird count and the model
                    // stamps, so all three describe the same instant.
                    long now = DateTime.UtcNow.Ticks;
                    var productionData = mProductionHelper.GetLocationProductionData(uow, locationId, now);

                    // A move-out can only be added while the production is in the Occupied state;
                    // any other state returns an error instead of a form.
                    if (productionData.State != ProductionState.Occupied)
                    {
                        var mobError = mErrorHelper.GetMobErrorInfo(ProductionsErrorCode.InvalidProductionStateError);
                        return PackageTaskError<MoveOutData<TData>>(mobError);
                    }

                    var count = mProductionHelper.GetBirdsCount(uow, productionData, now);

                    var moveOut = new TData()
                    {
                        LocationId = locationId,
                        MoveInId = productionData.MoveInId,
                        ActivityTick = now,
                        TotalBird = count.Total,
                        StartOfLoadingTick = now
                    };

                    // The move-out must fall strictly after the production's root activity: a root
                    // tick of 1000 gives a minimum of 1001.
                    var data = new MoveOutData<TData>()
                    {
                        MinDateTick = productionData.RootActivityTick + 1
                    };

                    data.ModelData = new ModelData<TData>()
                    {
                        Model = moveOut,
                        Properties = GetPropertiesWithData(moveOut, data.MinDateTick)
                    };

                    // With no birds counted, the number-of-animals property's minimum is set to 0
                    // so a zero entry is within range; this runs after GetPropertiesWithData and
                    // so replaces whatever minimum that method left.
                    if (count.Total == 0)
                    {
                        var numberOfAnimalsProp = data.ModelData.GetProperty(NumberOfAnimalsProperty.METADATA_ID);
                        if (numberOfAnimalsProp != null)
                        {
                            var min = 0m;
                            ((ITypeNumericObjProperty)numberOfAnimalsProp).Min = min;
                        }
                    }

                    return PackageTaskResult(data);
                }
            }, null, TaskCreationOptions.DenyChildAttach);      // User task shouldn't cancel when its calling task was cancelled
        }

        /// <summary>
        /// Loads a stored move-out and its properties; an unknown id yields empty event args rather
        /// than an error.
        /// </summary>
        public virtual Task<MilezoEventArgs<MoveOutData<TData>>> GetEditData(string id)
        {
            return PerformTask("BaseMoveOutController.GetEditData", (ct) =>
            {
                using (var uow = mDbService.CreateReadable())
                {
                    TData moveOut = mManager.GetData(uow, id);
                    if (moveOut == null)
                    {
                        return Task.FromResult(new MilezoEventArgs<MoveOutData<TData>>());
                    }

                    // The lower date limit comes from the root activity before this move-out's own
                    // tick, so an edit cannot move the date back to or before that activity.
                    var prevActivityTick = mProductionHelper.GetPreviousRootActivityTick(uow, moveOut.LocationId, moveOut.ActivityTick.Value);

                    var data = new MoveOutData<TData>()
                    {
                        MinDateTick = prevActivityTick + 1
                    };

                    data.ModelData = new ModelData<TData>()
                    {
                        Model = moveOut,
                        Properties = GetPropertiesWithData(moveOut, data.MinDateTick)
                    };

                    return PackageTaskResult(data);
                }
            }, null, TaskCreationOptions.DenyChildAttach);      // User task shouldn't cancel when its calling task was cancelled
        }

        /// <summary>
        /// Validates and saves a move-out; with isSetHouseEmpty it also creates a house-empty
        /// record for the same location and move-in.
        /// </summary>
        public Task<MilezoEventArgs> CreateData(ModelData<TData> data, bool isSetHouseEmpty)
        {
            return PerformTask("BaseMoveOutController.CreateData", (ct) =>
            {
                using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
                {
                    // Validation runs against the same writable unit of work; on error the method
                    // returns before any create, so nothing is written.
                    MobErrorInfo error = this.Validate(uow, data);

                    if (error != null)
                    {
                        return this.PackageTaskError(error);
                    }


                    mManager.CreateBySelectedFarm(uow, data.Model);

                    if(isSetHouseEmpty)
                    {
                        // The house-empty is stamped one second (TimeSpan.TicksPerSecond,
                        // 10,000,000 ticks) after the move-out, e.g. 5,000,000,000 becomes
                        // 5,010,000,000, so it orders after the move-out.
                        var houseEmpty = new THouseEmptyData()
                        {
                            LocationId = data.Model.LocationId,
                            MoveInId = data.Model.MoveInId,
                            ActivityTick = data.Model.ActivityTick + TimeSpan.TicksPerSecond
                        };

                        mHouseEmptyManager.CreateBySelectedFarm(uow, houseEmpty);
                    }

                    // A single Commit after both creates writes the move-out and the house-empty
                    // together.
                    uow.Commit();

                    return Task.FromResult(new MilezoEventArgs());
                }
            }, null, TaskCreationOptions.DenyChildAttach);      // User task shouldn't cancel when its calling task was cancelled
        }

        public string SaveInstanceState(MoveOutData<TData> data)
        {
            return data.Serialize();
        }

        public MoveOutData<TData> RestoreInstance(string value)
        {
            var data = value.Deserialize<MoveOutData<TData>>();
            // Properties are rebuilt from the restored model and MinDateTick, replacing any
            // deserialized list, so date limits and read-only flags follow the current permission.
            data.ModelData.Properties = GetPropertiesWithData(data.ModelData.Model, data.MinDateTick);
            return data;
        }

        /// <summary>
        /// Null data gives false without touching the database; otherwise a readable unit of work
        /// is opened just for the location lookup.
        /// </summary>
        public bool IsBFNIntegrated(TData data)
        {
            if (data != null)
            {
                using (var uow = mDbService.CreateReadable())
                {
                    return mLocationManager.IsLocationHasBFNConnect(uow, data.LocationId);
                }
            }

            return false;
        }

        public bool IsSyncFromBFN(TData data)
        {
            if (data != null)
            {
                // True only for records whose SourceType equals the BigFarmNet enum value.
                return data.SourceType == (int)SourceType.BigFarmNet;
            }

            return false;
        }

        /// <summary>
        /// Marks the changed property dirty on the model data and returns an empty list; the base
        /// adds nothing to it, overrides may.
        /// </summary>
        public virtual List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<TData> data)
        {
            var result = new List<string>();

            data.SetDirty(propertyMetaId);

            return result;
        }

        /// <summary>
        /// Builds the move-out's properties from the manager; the move-out date may not be earlier
        /// than minDateTick, and without write permission every field is read-only.
        /// </summary>
        protected virtual List<IObjProperty> GetPropertiesWithData(TData obj, long minDateTick)
        {
            var properties = mManager.GetPropertyListAndInit(obj);

            // Math.Max keeps the stricter limit: an existing Min of 500 with minDateTick 1001
            // becomes 1001, while an existing 2000 stays 2000.
            if (properties.Find(p => p.Metadata.Id == MoveOutDateProperty.METADATA_ID) is ITypeDateTimeObjProperty dateProp)
            {
                dateProp.Min = Math.Max(dateProp.Min, minDateTick);
            }

            // Only ever adds read-only: a field the manager already marked read-only stays so even
            // with write permission.
            properties.ForEach(p => p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission);
            return properties;
        }
    }
}
