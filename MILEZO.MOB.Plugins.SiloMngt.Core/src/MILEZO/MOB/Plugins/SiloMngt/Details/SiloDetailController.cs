/*
 * Serves the silo detail screen. GetData loads one silo inside a readable database unit, derives
 * its fill level, today's feed use and empty forecast, and wraps it with property metadata.
 * CreateData and UpdateData validate a model and write it through a writable unit that is
 * committed before the result is returned. The derived figures take one of two paths: a machine
 * data calculation when no chicken, turkey, duck or layer consumption record names the silo, or
 * otherwise a calculation from the last fill level, the deliveries and those records. GetData,
 * CreateData and UpdateData each run through PerformTask on the medium priority scheduler, and
 * every property list built here is forced read only when the user lacks silo write permission.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw;
using MILEZO.MOB.Data.Productions.DuckBroiler;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw;
using MILEZO.MOB.Data.Productions.LayerCommercial;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw;
using MILEZO.MOB.Data.Silo;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using Silo = MILEZO.MOB.Data.Silos.Silo;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities;

namespace MILEZO.MOB.Plugins.SiloMngt.Details
{
    /// <summary>
    /// Loads one silo with its derived fill level, today's feed use and empty forecast, and saves
    /// silo edits.
    /// </summary>
    public class SiloDetailController :CoreController
    {
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Reads, creates and updates the silo itself and builds its property list; the separate
        /// mSiloManager below is only handed to the machine data calculation.
        /// </summary>
        private readonly SiloManager mManager;
        /// <summary>
        /// Supplies the latest recorded fill level per silo, which is the starting point for the
        /// derived fill level.
        /// </summary>
        private readonly SiloFillLevelManager mFillLevelManager;
        private readonly SiloFeedDeliveryManager mFeedDeliveryManager;

        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly SiloLocationManager mSiloLocationManager;

        /// <summary>
        /// Only used by the machine data calculation path.
        /// </summary>
        private readonly ProductionsHelper mProductionHelper;
        /// <summary>
        /// The four consumption managers below are queried by silo id; together they decide which
        /// calculation path GetData takes.
        /// </summary>
        private readonly ChickenBroilerFeedConsumptionManager mChickenFeedConsumptionManager;
        private readonly TurkeyBroilerFeedConsumptionManager mTurkeyFeedConsumptionManager;
        private readonly DuckBroilerFeedConsumptionManager mDuckFeedConsumptionManager;
        private readonly LayerCommercialFeedConsumptionManager mLayerCommercialFeedConsumptionManager;
        private readonly LocationManager mLocationManager;
        /// <summary>
        /// Daily aggregated location feed consumption, consumed only by the machine data
        /// calculation.
        /// </summary>
        private readonly LocationFeedConsumptionDailyAggrManager mFeedAggrManager;
        private readonly SiloManager mSiloManager;


        /// <summary>
        /// Set once from a resource string in the constructor and never changed.
        /// </summary>
        public string Title { get; }

        public bool HasWritePermission
        {
            get
            {
                // Evaluated on every read, not cached, so a permission change is picked up the
                // next time properties are built.
                return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);
            }
        }

        /// <summary>
        /// Every dependency is stored as given; the base controller receives the medium priority
        /// scheduler, on which all PerformTask work of this class runs.
        /// </summary>
        public SiloDetailController(
            ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            SiloManager manager, SiloFillLevelManager fillLevelManager,SiloFeedDeliveryManager feedDeliveryManager,
            FarmTimeZoneHelper farmTimeZoneHelper, SiloLocationManager siloLocationManager,
            ProductionsHelper productionsHelper,
            ChickenBroilerFeedConsumptionManager chickenFeedConsumptionManager,
            TurkeyBroilerFeedConsumptionManager turkeyFeedConsumptionManager,
            DuckBroilerFeedConsumptionManager duckFeedConsumptionManager,
            LayerCommercialFeedConsumptionManager layerCommercialFeedConsumptionManager,
            LocationManager locationManager, LocationFeedConsumptionDailyAggrManager feedAggrManager,
            SiloManager siloManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            Title = SiloMngtStrings.SiloDetailEdit_Title;
            mDbService = dbService;
            mManager = manager;
            mFillLevelManager = fillLevelManager;
            mFeedDeliveryManager = feedDeliveryManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mSiloLocationManager = siloLocationManager;
            mProductionHelper = productionsHelper;
            mChickenFeedConsumptionManager = chickenFeedConsumptionManager;
            mTurkeyFeedConsumptionManager = turkeyFeedConsumptionManager;
            mDuckFeedConsumptionManager = duckFeedConsumptionManager;
            mLayerCommercialFeedConsumptionManager = layerCommercialFeedConsumptionManager;
            mLocationManager = locationManager;
            mFeedAggrManager = feedAggrManager;
            mSiloManager = siloManager;
        }

        /// <summary>
        /// With a null id an empty ModelData is returned for a new silo; otherwise the id must
        /// exist, because rData is used without a null check.
        /// </summary>
        public Task<MilezoEventArgs<ModelData>> GetData(string id = null)
        {
            // The task name joins the class and method names; all work inside the lambda runs on
            // the base controller's scheduler.
            return PerformTask<MilezoEventArgs<ModelData>>
            (nameof(SiloDetailController) + "." + nameof(GetData), 
                (ct) =>
                {
                    ModelData result;
                    // A null id skips every database read and yields an empty model for the new
                    // silo form.
                    if (id != null)
                    {
                        // One readable unit serves all the reads below and is disposed before the
                        // result is packaged.
                        using (var db = mDbService.CreateReadable())
                        {
                            var rData = mManager.GetData(db, id);
                            // Latest fill level of every silo is read, then the one for this silo
                            // is picked; it may be null when none was recorded.
                            var fillLevelList = mFillLevelManager.GetAllLatestFillLevel(db);
                            var farmUtcOffsetInMinute = mFarmTimeZoneHelper.FarmTimeZoneInfo;
                            
                            // Materialised with ToList so the list can be both ordered for the
                            // newest delivery and passed whole to the fill level calculation.
                            var siloFeedDeliveryDataList =
                                mFeedDeliveryManager.GetAllFeedDeliveryBySiloId(db, rData.Id).ToList();

                            // Each consumption list is materialised so its Count can be checked
                            // and the same list reused by several calculations.
                            var chickenBroilerFeedConsumptionDataList =
                                mChickenFeedConsumptionManager.GetDataBySilo(db, rData.Id).ToList();

                            var turkeyBroilerFeedConsumptionDataList =
                                mTurkeyFeedConsumptionManager.GetDataBySilo(db, rData.Id).ToList();
                            
                            var duckBroilerFeedConsumptionDataList =
                                mDuckFeedConsumptionManager.GetDataBySilo(db, rData.Id).ToList();
                            
                            var layerCommercialFeedConsumptionDataList =
                                mLayerCommercialFeedConsumptionManager.GetDataBySilo(db, rData.Id).ToList();
                            
                            var list = mSiloLocationManager.GetDataQueryBySelectedFarm(db).ToList();
                            
                            // Matching is by the requested id; the returned silo is otherwise
                            // addressed by rData.Id.
                            var siloFillLevelData = fillLevelList
                                .Find(x => x.SiloId == id);

                            // Newest delivery by ActivityTick; LastFeedDelivery stays null when
                            // the silo has never had a delivery.
                            var siloFeedDeliveryData =
                                siloFeedDeliveryDataList.OrderByDescending(p => p.ActivityTick).FirstOrDefault();

                            // The tick is copied as is, so the silo keeps the raw activity tick of
                            // that delivery.
                            rData.LastFeedDelivery = siloFeedDeliveryData?.ActivityTick;

                            // No manual consumption records of any production type means the
                            // figures are derived from machine data instead of recorded
                            // consumptions.
                            if(chickenBroilerFeedConsumptionDataList.Count==0 &&turkeyBroilerFeedConsumptionDataList.Count==0 && duckBroilerFeedConsumptionDataList.Count==0 && layerCommercialFeedConsumptionDataList.Count==0)
                            {
                                // The machine data calculation fills these through the out
                                // arguments.
                                decimal? totalFeedUnloadToday = null;
                                decimal? pastVolume = null;
                                long? forecast = null;
                                // All three out values come from this call alone; the initial
                                // nulls are only the declared starting state.
                                SiloCalculation.CalculateSiloDetailForMachineData(db,
                                    mProductionHelper,mFarmTimeZoneHelper, mFillLevelManager,
                                    mLocationManager, mSiloManager, mSiloLocationManager, 
                                    mFeedAggrManager, rData.FarmId, rData.Id, 
                                    out totalFeedUnloadToday, out pastVolume, out forecast);
                                
                                // A null from the calculation leaves the field null rather than
                                // zero.
                                rData.FeedUnloadToday = totalFeedUnloadToday;
                                // The calculated past volume is what the screen shows as the fill
                                // level on this path.
                                rData.FillLevel = pastVolume;
                                // The forecast here is a tick value, matching the type written on
                                // the other path.
                                rData.EmptyForecast = forecast;
                            }
                            else
                            {
                                // Fill level is built from the last recorded level, deliveries and
                                // all four kinds of consumption records.
                                decimal newFillLevel = SiloCalculation.GetSiloCurrentFillLevel(siloFillLevelData,
                                    siloFeedDeliveryDataList, chickenBroilerFeedConsumptionDataList,
                                    turkeyBroilerFeedConsumptionDataList, duckBroilerFeedConsumptionDataList,
                                    layerCommercialFeedConsumptionDataList);
                                    
                                    // Written before the forecast because the same newFillLevel
                                    // value is also the forecast input.
                                    rData.FillLevel = newFillLevel;
                                    
                                // One captured tick keeps today's figure and the previous day's
                                // window consistent with each other.
                                var currentUtcTick = DateTimeOffset.UtcNow.Ticks;    

                                // Uses the captured tick, so today is the farm day containing
                                // currentUtcTick.
                                rData.FeedUnloadToday = SiloCalculation.CalculateFeedUnloadInADay(
                                    mFarmTimeZoneHelper, currentUtcTick,
                                    chickenBroilerFeedConsumptionDataList, turkeyBroilerFeedConsumptionDataList,
                                    duckBroilerFeedConsumptionDataList, layerCommercialFeedConsumptionDataList);
                                
                                // Shifts the reference back exactly one day, so the forecast uses
                                // the previous day's feed use rather than today's partial one.
                                var oldUtcTick = currentUtcTick - TimeSpan.FromDays(1).Ticks;
                                // Example: TimeSpan.FromDays(1).Ticks is 864,000,000,000, so a
                                // current tick T gives T minus 864,000,000,000, a moment in the
                                // previous farm day.
                                var feedUnloadInADay = SiloCalculation.CalculateFeedUnloadInADay(mFarmTimeZoneHelper, oldUtcTick,
                                    chickenBroilerFeedConsumptionDataList, turkeyBroilerFeedConsumptionDataList, 
                                    duckBroilerFeedConsumptionDataList, layerCommercialFeedConsumptionDataList);

                                 // The forecast is anchored at the farm's start of the current
                                 // day, using the previous day's use as the daily rate.
                                 rData.EmptyForecast =
                                     SiloCalculation.CalculateEmptyForcast(mFarmTimeZoneHelper.GetUtcStartOfDayTick(DateTimeOffset.UtcNow.Ticks),
                                         feedUnloadInADay, newFillLevel);

                            }

                            // The model is wrapped only after all derived fields are set, so the
                            // properties built next see the final values.
                            result = new ModelData(rData);
                            // Properties are generated from rData, including its derived fill
                            // level, feed use and forecast.
                            var properties = mManager.GetPropertyListAndInit(rData);
                            // Materialised with ToList so the read only flags are applied once,
                            // not each time the list is enumerated.
                            result.Properties = properties.Select(p =>
                            {
                                // Fields already read only stay read only; without silo write
                                // permission every field becomes read only.
                                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                                return p;
                            }).ToList();
                        }
                    }
                    else
                    {
                        // An empty ModelData carries no silo and no properties.
                        result = new ModelData();
                    }
                    // Both branches end here, so a new form and an existing silo come back in the
                    // same wrapped form.
                    return PackageTaskResult(result);
                });
        }

        /// <summary>
        /// Validation runs before the writable unit is opened, so an invalid model never touches
        /// the database.
        /// </summary>
        public virtual Task<MilezoEventArgs<MasterChangeInfo>> CreateData(ModelData data)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>
            (nameof(SiloDetailController) + "." + nameof(CreateData),
                ct =>
                {
                    // Validation covers the whole model, not only the properties that will be
                    // written.
                    var validationError = data.Validate();
                    if (validationError != null)
                    {
                        // The error is returned as a packaged task error instead of being thrown.
                        return PackageTaskError<MasterChangeInfo>(validationError);
                    }

                    using (var db = mDbService.CreateWritable())
                    {
                        // All properties are passed, since a new silo has no stored values to
                        // compare against; the record is tied to the selected farm.
                        var mci = mManager.CreateBySelectedFarm(db, data.Model.Id, data.Properties);

                        // Changes only persist after Commit; a failure before it leaves the
                        // writable unit uncommitted.
                        db.Commit();

                        // The change info is returned only after Commit has run.
                        return PackageTaskResult(mci);
                    }
                });
        }

        /// <summary>
        /// Only dirty properties are sent, so unchanged fields are not rewritten.
        /// </summary>
        public virtual Task<MilezoEventArgs<MasterChangeInfo>> UpdateData(ModelData data)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>
            (nameof(SiloDetailController) + "." + nameof(UpdateData), 
                ct =>
                {
                    // Validation runs before any writable unit is opened, as in CreateData.
                    var validationError = data.Validate();
                    if (validationError != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(validationError);
                    }

                    using (var db = mDbService.CreateWritable())
                    {
                        // The update is scoped to the selected farm and addressed by the model's
                        // id.
                        var mci = mManager.UpdateBySelectedFarm(db, data.Model.Id, data.GetDirtyProperties());

                        // Without this Commit the update is not kept once the writable unit is
                        // disposed.
                        db.Commit();

                        return PackageTaskResult(mci);
                    }
                });
        }

        public virtual string SaveInstanceState(ModelData data)
        {
            // The string is meant to be read back by RestoreInstanceState, which expects a
            // ModelData of Silo.
            return data.Serialize();
        }

        /// <summary>
        /// Properties are rebuilt from the restored model rather than deserialized, so read only
        /// state reflects the current write permission.
        /// </summary>
        public virtual void RestoreInstanceState(string value, out ModelData data)
        {
            // Only the model of the serialized data is used; any serialized properties are
            // discarded.
            var modelData = value.Deserialize<ModelData<Silo>>();
            data = new ModelData(modelData.Model);
            // Rebuilding from the model runs the same initialisation as GetData, so restored and
            // freshly loaded screens show the same property set.
            var properties = mManager.GetPropertyListAndInit(modelData.Model);
            data.Properties = properties.Select(p =>
            {
                // Same rule as in GetData: existing read only fields stay read only, and every
                // field is locked without write permission.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }
    }
}
