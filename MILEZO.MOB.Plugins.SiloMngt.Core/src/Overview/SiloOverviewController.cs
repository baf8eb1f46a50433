/*
 * Builds the silo overview for the selected farm from the local database. Each silo, sorted by
 * priority, is updated in place with its last feed delivery, current fill level, today's feed
 * unload and empty forecast, then wrapped with display properties. If production feed consumption
 * records reference the silo, these values are derived from fill levels, deliveries and
 * consumptions; otherwise a machine-data calculation supplies them. GetDataFromServer first
 * refreshes silos, components, feed deliveries and fill levels through four API managers in
 * parallel, except in demo mode. It stops on any error or cancellation, otherwise rebuilds the
 * overview and raises DataUpdated.
 */
using System;
using MILEZO.MOB.Core;
using System.Linq;
using SimpleInjector;
using MOB.Common.DB;
using MILEZO.MOB.Api.Silo;
using MILEZO.MOB.Data.Silos;
using System.Collections.Generic;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Plugins.SiloMngt.Core.Overview.Property;
using System.Threading.Tasks;
using System.Threading;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Silo;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Model;
using MOB.Common.Data;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MOB.Common.Error;
using Silos = MILEZO.MOB.Data.Silos;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Overview
{
    /// <summary>
    /// Every public data operation goes through PerformTask, which runs on the medium-priority
    /// scheduler passed to the base class.
    /// </summary>
    public class SiloOverviewController : CoreController
    {
        private readonly SiloApiManager mSiloApiManager;
        private readonly ComponentApiManager mComponentApiManager;
        private readonly SiloFeedDeliveryApiManager mFeedDeliveryApiManager;
        private readonly SiloFillLevelApiManager mFillLevelApiManager;
        private readonly IDatabaseService mDbService;
        private readonly SiloManager mSiloManager;
        private readonly ApplicationSettings mAppSettings;
        private readonly ComponentManager mComponentManager;
        private readonly ChickenBroilerFeedConsumptionManager mChickenFeedConsumptionManager;
        private readonly TurkeyBroilerFeedConsumptionManager mTurkeyFeedConsumptionManager;
        private readonly DuckBroilerFeedConsumptionManager mDuckFeedConsumptionManager;
        private readonly LayerCommercialFeedConsumptionManager mLayerCommercialFeedConsumptionManager;
        private readonly SiloFillLevelManager mFillLevelManager;
        private readonly SiloFeedDeliveryManager mFeedDeliveryManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly SiloLocationManager mSiloLocationManager;
        private readonly ProductionsHelper mProductionHelper;
        private readonly LocationManager mLocationManager;
        private readonly LocationFeedConsumptionDailyAggrManager mFeedAggrManager;

        /// <summary>
        /// Only stores the injected managers and helpers; the one thing taken from the scheduler
        /// provider is its medium-priority scheduler, handed to the base controller.
        /// </summary>
        public SiloOverviewController(
            global::MOB.Common.TaskAction.ITaskSchedulerProvider schedulerProvider,
            SiloApiManager siloApiManager,
            ComponentApiManager componentApiManager,
            SiloFeedDeliveryApiManager feedDeliveryApiManager,
            SiloFillLevelApiManager fillLevelApiManager,
            IDatabaseService dbService,
            SiloManager siloManager,
            ApplicationSettings appSettings,
            ComponentManager componentManager,
            ChickenBroilerFeedConsumptionManager chickenFeedConsumptionManager,
            TurkeyBroilerFeedConsumptionManager turkeyFeedConsumptionManager,
            DuckBroilerFeedConsumptionManager duckFeedConsumptionManager,
            LayerCommercialFeedConsumptionManager layerCommercialFeedConsumptionManager,
            SiloFillLevelManager fillLevelManager,
            SiloFeedDeliveryManager feedDeliveryManager,
            SiloLocationManager siloLocationManager,
            ProductionsHelper productionsHelper,
            FarmTimeZoneHelper farmTimeZoneHelper,
            LocationManager locationManager,
            LocationFeedConsumptionDailyAggrManager feedAggrManager
        ) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mSiloApiManager = siloApiManager;
            mComponentApiManager = componentApiManager;
            mFeedDeliveryApiManager = feedDeliveryApiManager;
            mFillLevelApiManager = fillLevelApiManager;
            mDbService = dbService;
            mSiloManager = siloManager;
            mAppSettings = appSettings;
            mComponentManager = componentManager;
            mChickenFeedConsumptionManager = chickenFeedConsumptionManager;
            mTurkeyFeedConsumptionManager = turkeyFeedConsumptionManager;
            mDuckFeedConsumptionManager = duckFeedConsumptionManager;
            mLayerCommercialFeedConsumptionManager = layerCommercialFeedConsumptionManager;
            mFillLevelManager = fillLevelManager;
            mFeedDeliveryManager = feedDeliveryManager;
            mSiloLocationManager = siloLocationManager;
            mProductionHelper = productionsHelper;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mLocationManager = locationManager;
            mFeedAggrManager = feedAggrManager;
        }

        /// <summary>
        /// Reads only local data and never contacts the server. The overview is built synchronously
        /// inside the using block, so the readable unit of work is still open while it is read and
        /// is disposed once Task.FromResult has the finished result.
        /// </summary>
        public Task<MilezoEventArgs<SiloOverviewObjectData>> GetData()
        {
            return this.PerformTask(
           "SiloOverviewController.GetData",
           ct =>
           {
               using (var unitWorkReadable = mDbService.CreateReadable())
               {
                   return Task.FromResult(CreateResultAsync(unitWorkReadable, ct));
               }
           });
        }

        /// <summary>
        /// Returns true when the selected farm has at least one silo in the local database, false
        /// otherwise.
        /// </summary>
        public Task<MilezoEventArgs<bool>> HasSilo()
        {
            return PerformTask(
                        "SiloOverviewController.HasSilo",
                        ct =>
                        {
                            using (var unitOfWork = mDbService.CreateReadable())
                            {
                                if (mSiloManager.GetDataQueryBySelectedFarm(unitOfWork).Count() > 0)
                                {
                                    return PackageTaskResult(true);
                                }
                                return PackageTaskResult(false);
                            }
                        });
        }

        /// <summary>
        /// Runs synchronously despite its name. Silos, latest fill levels and silo locations are
        /// each loaded once, then every silo is updated and wrapped. If cancellation is requested
        /// the loop stops and the silos processed so far are returned, with no error or cancelled
        /// state on the result.
        /// </summary>
        private MilezoEventArgs<SiloOverviewObjectData> CreateResultAsync(DatabaseUnitOfWork readableDb, CancellationToken ct)
        {
            var args = new MilezoEventArgs<SiloOverviewObjectData>();

            var siloOverviewResultWrapper = new SiloOverviewObjectData();


            var siloList = mSiloManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority).ToList();
            // Loaded once and matched to each silo by SiloId inside the loop; Find yields null for
            // a silo without a fill level.
            var latestFillLevelList = mFillLevelManager.GetAllLatestFillLevel(readableDb).ToList();

            var farmTimeZone = mFarmTimeZoneHelper.FarmTimeZoneInfo;

            var siloLocationList = mSiloLocationManager.GetDataQueryBySelectedFarm(readableDb).ToList();

            foreach (var silo in siloList)
            {
                if (ct.IsCancellationRequested)
                {
                    break;
                }

                // Runs before InitializeProperties, so the properties bound to this silo are
                // initialized after its fill level, unload and forecast values are set.
                UpdateGetObject(readableDb, silo, latestFillLevelList.Find(x => x.SiloId == silo.Id), siloLocationList, farmTimeZone);

                var siloOverview = new SiloObjectData();


                siloOverview.SiloObj = silo;

                InitializeProperties(siloOverview, silo);

                siloOverviewResultWrapper.SiloObjectDatas.Add(siloOverview);
            }


            args.Data =siloOverviewResultWrapper;
            
            return args;
        }

        /// <summary>
        /// Each call creates new property instances from GetProperties and appends them, so calling
        /// it twice on the same object doubles the list. Every property is bound to the silo before
        /// Initialize is called.
        /// </summary>
        private void InitializeProperties(SiloObjectData siloObjData, Silos.Silo obj)
        {
            siloObjData.SiloObjectProperties.AddRange(GetProperties());

            foreach (var prop in siloObjData.SiloObjectProperties)
            {
                prop.Obj = obj;
                prop.Initialize();
            }
        }

        /// <summary>
        /// Mutates the silo in place. The calculation path depends on whether any chicken, turkey,
        /// duck or layer commercial consumption records reference this silo. With none, the
        /// machine-data calculation sets all three values through out parameters; otherwise they
        /// are computed from the loaded records.
        /// </summary>
        void UpdateGetObject(
            DatabaseUnitOfWork readableDb,
            Silos.Silo silo, 
            SiloFillLevel latestFillLevel, 
            IEnumerable<SiloLocation> siloLocationList, 
            TimeZoneInfo farmTimeZone)
        {


            // A ComponentId that does not resolve to a component is cleared to an empty string.
            if (mComponentManager.GetData(readableDb, silo.ComponentId) == null)
            {
                silo.ComponentId = String.Empty;
            }


            var silofeedDeliveryList = mFeedDeliveryManager.GetAllFeedDeliveryBySiloId(readableDb, silo.Id).ToList<SiloFeedDelivery>();

            var ChickenFeedConsumptionsList = mChickenFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList<ChickenBroilerFeedConsumption>();
            var TurkeyFeedConsumptionsList = mTurkeyFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList<TurkeyBroilerFeedConsumption>();
            var DuckFeedConsumptionsList = mDuckFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList<DuckBroilerFeedConsumption>();
            var LayerCommercialFeedConsumptionsList = mLayerCommercialFeedConsumptionManager.GetDataBySilo(readableDb, silo.Id).ToList<LayerCommercialFeedConsumption>();

            // Newest delivery by ActivityTick; with no deliveries LastFeedDelivery becomes null.
            var lastSiloFeedDelivery = silofeedDeliveryList.OrderByDescending(p => p.ActivityTick).FirstOrDefault();

            // Set Last Feed Delivery
            silo.LastFeedDelivery = lastSiloFeedDelivery?.ActivityTick;

            // All four lists empty means no production records this silo's consumption, so the
            // values come from machine data for the silo's farm.
            if (ChickenFeedConsumptionsList.Count == 0 && 
                TurkeyFeedConsumptionsList.Count == 0 && 
                DuckFeedConsumptionsList.Count == 0 && 
                LayerCommercialFeedConsumptionsList.Count == 0)
            {
                decimal? feedUnloadToday;
                decimal? currentFillLevel;
                long? emptyForcast;

         
                SiloCalculation.CalculateSiloDetailForMachineData(
                    readableDb,
                    mProductionHelper,
                    mFarmTimeZoneHelper,
                    mFillLevelManager,
                    mLocationManager,
                    mSiloManager,
                    mSiloLocationManager,
                    mFeedAggrManager,
                    silo.FarmId,
                    silo.Id,
                    out feedUnloadToday,
                    out currentFillLevel,
                    out emptyForcast
                );

                silo.FeedUnloadToday = feedUnloadToday;
                silo.FillLevel = currentFillLevel;
                silo.EmptyForecast = emptyForcast;

            }
            else
            {

                // latestFillLevel may be null here when the silo has no fill level entry.
                var currentFillLevel = SiloCalculation.GetSiloCurrentFillLevel(
                    latestFillLevel,
                    silofeedDeliveryList,
                    ChickenFeedConsumptionsList,
                    TurkeyFeedConsumptionsList,
                    DuckFeedConsumptionsList,
                    LayerCommercialFeedConsumptionsList
                    );

                silo.FillLevel = currentFillLevel;

                // Taken once, so today's and yesterday's unload are computed from the same
                // instant.
                var currentTick = DateTime.UtcNow.Ticks;

                silo.FeedUnloadToday = SiloCalculation.CalculateFeedUnloadInADay(
                    mFarmTimeZoneHelper,
                    currentTick,
                    ChickenFeedConsumptionsList,
                    TurkeyFeedConsumptionsList,
                    DuckFeedConsumptionsList,
                    LayerCommercialFeedConsumptionsList
                    );

                // Exactly 24 hours earlier: if now is 10:00 UTC, prevDayTick is 10:00 UTC of the
                // previous day.
                var prevDayTick = currentTick - TimeSpan.FromDays(1).Ticks;

                var feedUnloadPreviousDay = SiloCalculation.CalculateFeedUnloadInADay(
                    mFarmTimeZoneHelper,
                    prevDayTick,
                    ChickenFeedConsumptionsList,
                    TurkeyFeedConsumptionsList,
                    DuckFeedConsumptionsList,
                    LayerCommercialFeedConsumptionsList
                    );

                // The forecast is based on the previous day's unload, not today's, together with
                // the current fill level, with the start of the current day in UTC ticks as the
                // reference point.
                silo.EmptyForecast = SiloCalculation.CalculateEmptyForcast(
                    mFarmTimeZoneHelper.GetUtcStartOfDayTick(DateTimeOffset.UtcNow.Ticks),
                    feedUnloadPreviousDay,
                    currentFillLevel
                    );
            }
            
        }

        /// <summary>
        /// Builds a new list on each call: the silo manager's concrete properties first, then the
        /// capacity summary and fill percentage properties, both given the application settings.
        /// </summary>
        private List<BaseObjProperty<Silos.Silo>> GetProperties()
        {
            var propertyList = new List<BaseObjProperty<Silos.Silo>>();

            propertyList.AddRange(mSiloManager.GetConcretePropertyList().ToList<BaseObjProperty<Silos.Silo>>());
            propertyList.Add(new CapacitySummaryProperty(mAppSettings));
            propertyList.Add(new FillPercentageProperty( mAppSettings));

            return propertyList;
        }



        /// <summary>
        /// Inverse of RestoreInstanceState.
        /// </summary>
        public String SaveInstanceState(SiloOverviewObjectData data)
        {
            return data.Serialize();
        }

        /// <summary>
        /// SiloObjectProperties is marked IgnoreDataMember, so each restored entry gets its
        /// properties rebuilt from its SiloObj. Silo values are taken as stored and not
        /// recalculated from the database.
        /// </summary>
        public SiloOverviewObjectData RestoreInstanceState(String value)
        {
            var data = value.Deserialize<SiloOverviewObjectData>();

            foreach (var overview in data.SiloObjectDatas)
            {
                InitializeProperties(overview, overview.SiloObj);
            }

            return data;
        }

        /// <summary>
        /// Raised only by GetDataFromServer, once the local rebuild finishes, with the same result
        /// that task returns.
        /// </summary>
        public event Action<MilezoEventArgs<SiloOverviewObjectData>> DataUpdated;

        /// <summary>
        /// In demo mode the server is skipped and only the local rebuild runs. If any API result
        /// has an error, the whole sync returns an error result and DataUpdated is not raised.
        /// </summary>
        public Task<MilezoEventArgs<SiloOverviewObjectData>> GetDataFromServer()
        {
            return this.PerformTask(
           "SiloOverviewController.GetDataFromServer",
           async ct =>
           {
               var result = new MilezoEventArgs<SiloOverviewObjectData>();

               if (!mAppSettings.IsDemo)
               {
                   var resultList = await GetDataWithApi();

                   //if anyone is faield then sync as whole as failed
                   if (resultList.Values.Count(r => r.State == ResultState.Error) > 0)
                   {
                       // Errors are checked before cancellation, so a mix of errors and
                       // cancellations is reported as an error. Errors from every result are
                       // merged into one list.
                       result.AddErrors(resultList.Values.SelectMany(p => p.ErrData.Errors).ToList());
                       return result;
                   }

                   //if anyone is cancelled then sync as whole as cancelled
                   if (resultList.Values.Count(r => r.State == ResultState.Cancelled) > 0)
                   {
                       // Any cancelled API result marks the whole sync as cancelled, and no local
                       // rebuild or DataUpdated follows.
                       result.State = ResultState.Cancelled;
                       return result;
                   }
               }


               using (var unitWorkReadable = mDbService.CreateReadable())
               {
                   // Replaces the empty result, so both the caller and DataUpdated receive the
                   // rebuilt overview.
                   result = CreateResultAsync(unitWorkReadable, ct);
                   DataUpdated?.Invoke(result);
               }

               return result;

           });
        }

        /// <summary>
        /// Starts the GetUpdatedData calls of all four API managers for the selected farm
        /// concurrently, all sharing one token. Each continuation stores its result under the
        /// manager's full type name. The lock is needed because continuations may run concurrently
        /// while writing the shared dictionary.
        /// </summary>
        private async Task<Dictionary<string, MilezoEventArgs>> GetDataWithApi()
        {
            var cts = new CancellationTokenSource();

            var taskList = new Dictionary<string, Task>();

            var executingResult = new Dictionary<string, MilezoEventArgs>();

            //update silolist
            var siloListTask = mSiloApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).
                ContinueWith(task =>
                {
                    if (task.IsCompleted)
                    {
                        lock (executingResult)
                        {
                            executingResult.Add(mSiloApiManager.GetType().FullName, task.Result);
                        }
                    }
                });
            taskList.Add(mSiloApiManager.GetType().FullName, siloListTask);

            //update component list
            var componentListTask = mComponentApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).
                ContinueWith(task =>
                {
                    if (task.IsCompleted)
                    {
                        lock (executingResult)
                        {
                            executingResult.Add(mComponentApiManager.GetType().FullName, task.Result);
                        }
                    }
                });
            taskList.Add(mComponentApiManager.GetType().FullName, componentListTask);

            //update silo feed delivery list
            var siloFeedDeliveryListTask = mFeedDeliveryApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).
                ContinueWith(task =>
                {
                    if (task.IsCompleted)
                    {
                        lock (executingResult)
                        {
                            executingResult.Add(mFeedDeliveryApiManager.GetType().FullName, task.Result);
                        }
                    }
                });
            taskList.Add(mFeedDeliveryApiManager.GetType().FullName, siloFeedDeliveryListTask);

            //update fill level list
            var fillLevelListTask = mFillLevelApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).
                ContinueWith(task =>
                {
                    if (task.IsCompleted)
                    {
                        lock (executingResult)
                        {
                            executingResult.Add(mFillLevelApiManager.GetType().FullName, task.Result);
                        }
                    }
                });
            taskList.Add(mFillLevelApiManager.GetType().FullName, fillLevelListTask);

            // taskList holds the continuation tasks, not the API calls, so this waits until each
            // result has been stored in executingResult.
            await Task.WhenAll(taskList.Values);

            return executingResult;
        }
    }
}
