/*
 * Builds the farm list of the selected organization as per-farm property lists ordered by
 * priority, and switches, saves and refreshes farms. Each public operation goes through
 * PerformTask from the base controller, which gets the medium-priority scheduler in the
 * constructor. The read paths open a readable unit of work and build a FarmInfo through
 * CreateResult. GetFarmFromServer first refreshes organizations and farms from the API, then
 * raises DataUpdated. SetSelectedFarm pauses sync, commits the new selection, runs every non-demo
 * data loader and resumes sync even on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Helper;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MOB.Common.DB;
using MOB.Common.Data;
using MOB.Common.Error;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Selection
{
    public class FarmSelectionController : MILEZO.MOB.Core.CoreController
    {
        private IDatabaseService mDbService;
        private IMilezoAppService mAppService;
        private ISyncService mDataSyncService;
        private OrganizationApiManager mOrgApiManager;
        private FarmApiManager mFarmApiManager;
        private OrganizationManager mOrganizationManager;
        private FarmManager mFarmManager;
        private LocationManager mLocationManager;
        private FarmDataLoader mFarmDataLoader;
        private PluginHost mPluginHost;
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Raised only by GetFarmFromServer, with the same result it returns, and only when neither
        /// API refresh failed; in demo mode it is raised with local data.
        /// </summary>
        public event Action<MilezoEventArgs<FarmInfo>> DataUpdated;

        /// <summary>
        /// Only the scheduler goes to the base class; every other dependency is kept in a field for
        /// the task bodies.
        /// </summary>
        public FarmSelectionController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            IMilezoAppService appService,
            ISyncService dataSyncService,
            OrganizationApiManager orgApiManager,
            FarmApiManager farmApiManager,
            OrganizationManager organizationManager,
            FarmManager farmManager,
            LocationManager locationManager,
            FarmDataLoader farmDataLoader,
            PluginHost pluginHost,
            ApplicationSettings appSettings)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mAppService = appService;
            mDataSyncService = dataSyncService;
            mOrgApiManager = orgApiManager;
            mFarmApiManager = farmApiManager;
            mOrganizationManager = organizationManager;
            mFarmManager = farmManager;
            mLocationManager = locationManager;
            mFarmDataLoader = farmDataLoader;
            mPluginHost = pluginHost;
            mDbService = dbService;
            mAppSettings = appSettings;
        }

        public Task<MilezoEventArgs<FarmInfo>> GetFarm()
        {
            return PerformTask<MilezoEventArgs<FarmInfo>>("FarmSelectionController.GetFarm", ct =>
            {
                // CreateResult materializes the farm query with ToList, so the query has run
                // before the readable unit is disposed.
                using (var r = mDbService.CreateReadable())
                {
                    return Task.FromResult(CreateResult(r));
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Farms are ordered by Priority and their ids are collected where HasDevice is set. No
        /// dirty list is passed, so PopulatePropertiesData marks no farm dirty. SortFarms then
        /// reorders by the numeric value of the priority property.
        /// </summary>
        private MilezoEventArgs<FarmInfo> CreateResult(DatabaseUnitOfWork readableDb)
        {
            var allFarmsQuery = mFarmManager.GetDataQueryBySelectedOrg(readableDb);
            var orderedFarms = allFarmsQuery.OrderBy(x => x.Priority).ToList();
            var farmsConnectedBfn = new List<string>();
            foreach (var farm in orderedFarms)
            {
                if (farm.HasDevice)
                    farmsConnectedBfn.Add(farm.Id);
            }
            var farmInfo = PopulatePropertiesData(orderedFarms, farmsConnectedBfn);
            var data = SortFarms(farmInfo);
            return new MilezoEventArgs<FarmInfo>
            {
                Data = data
            };
        }

        public Task<MilezoEventArgs> SetSelectedFarm(string farmId)
        {
            // The same source is handed to PerformTask and to every loader, so cancelling it
            // reaches the task and all loaders together.
            var cts = new CancellationTokenSource();
            return PerformTask<MilezoEventArgs>("FarmSelectionController.SetSelectedFarm", async ct =>
            {
                // Sync is paused before the selected farm changes and only resumed once every
                // loader has finished or the switch has failed. This keeps a sync pass from mixing
                // data from the old and the new farm.
                await mDataSyncService.Pause();
                MilezoEventArgs results;
                try
                {
                // The selection is committed before any loader is started.
                using (var w = mDbService.CreateWritable(true))
                {
                    mAppService.SetSelectedFarm(w, farmId);
                    w.Commit();
                }
                if (!mAppSettings.IsDemo)
                {
                    // Bundles from every plugin are gathered; only those that implement
                    // IDataLoader are used below.
                    var bundles = mPluginHost.Plugins.Values.SelectMany(p => p.Bundles).ToList();

                    // executingResults is shared by all loaders, which fill it with their results.
                    // Task keys must be unique across loaders, because Dictionary.Add throws on a
                    // duplicate key; the finally block still resumes sync.
                    var executingTasks = new Dictionary<string, Task>();
                    var executingResults = new Dictionary<string, MilezoEventArgs>();

                    var farmTasks = await mFarmDataLoader.Load(executingResults, false, cts);
                    foreach (var kvp in farmTasks)
                    {
                        executingTasks.Add(kvp.Key, kvp.Value);
                    }

                    foreach (var bundle in bundles)
                    {
                        var dl = bundle as IDataLoader;
                        // Demo loaders are skipped, even when they also implement IDataLoader.
                        if ((dl != null) && !(bundle is IDemoDataLoader))
                        {
                            var bundleTasks = await dl.Load(executingResults, false, cts);
                            foreach (var kvp in bundleTasks)
                            {
                                executingTasks.Add(kvp.Key, kvp.Value);
                            }
                        }
                    }

                    // If any loader task faults, WhenAll rethrows here and no result is built.
                    // Sync still resumes in the finally block.
                    await Task.WhenAll(executingTasks.Values);
                    var res = executingResults.Values;
                    if (res.Any(a => a == null))
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                    // Null entries are left out, and both Success and Warning count as success.
                    // For example, results Error, Warning and null give a count of 1, so the
                    // switch succeeds; an empty result set gives 0 and returns the switching
                    // error.
                    var successCount =
                        res.Where(r => ( r != null ))
                        .Count(
                            r => ( r.State == ResultState.Success ) || ( r.State == ResultState.Warning ));
                    if (successCount == 0)
                    {
                        // The callers show this error and then still open the selected farm.
                        results = new MilezoEventArgs(new MainErrorHelper().GetMobErrorInfo(MainErrorCode.FarmSelectionSwitchingConnectionError, MobErrorType.Error));
                    }
                    else
                    {
                        results = new MilezoEventArgs(ResultState.Success);
                    }
                }
                else
                {
                    // In demo mode only the selection is stored and no loader runs.
                    results = new MilezoEventArgs(ResultState.Success);
                }
                }
                finally
                {
                    // Resume is called but not awaited, on success and on any exception thrown
                    // above.
                    mDataSyncService.Resume();
                }

                return results;
            }, cts, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// updatedFarm and deletedFarms must not be null. Priority updates come before deletions,
        /// and both share one writable unit that is committed once. If any call throws, Commit is
        /// not reached. The returned args are default-constructed.
        /// </summary>
        public Task<MilezoEventArgs> SaveFarmData(FarmInfo updatedFarm, List<string> deletedFarms)
        {
            return PerformTask<MilezoEventArgs>("FarmSelectionController.SaveFarmData", ct =>
            {
                using (var w = mDbService.CreateWritable(true))
                {
                    var results = new MilezoEventArgs();
                    // Every dirty id is checked against every farm's property list. Only property
                    // lists that belong to that farm and hold the priority property are written.
                    foreach (var dirtyFarmId in updatedFarm.FarmDirtyIdList)
                    {
                        foreach (var farmData in updatedFarm.FarmData)
                        {
                            var priorityChangedProps =
                                farmData.Where(
                                    p =>
                                        p.Obj.Id == dirtyFarmId &&
                                        p.Metadata.Id == PriorityProperty.METADATA_ID).ToList();
                            if (priorityChangedProps.Any())
                            {
                                // The filter guarantees that First().Obj.Id equals dirtyFarmId;
                                // all matching priority properties are passed together.
                                mFarmManager.UpdateBySelectedOrg(w, priorityChangedProps.First().Obj.Id,
                                    priorityChangedProps.Cast<IObjProperty>().ToList());
                            }
                        }
                    }
                    foreach (var deletedId in deletedFarms)
                    {
                        mFarmManager.DeleteBySelectedOrg(w, deletedId);
                    }
                    w.Commit();
                    return Task.FromResult(results);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        public Task<MilezoEventArgs<FarmInfo>> GetFarmFromServer()
        {
            return PerformTask<MilezoEventArgs<FarmInfo>>("FarmSelectionController.GetFarmFromServer", async ct =>
            {
                MilezoEventArgs<FarmInfo> results;
                if (!mAppSettings.IsDemo)
                {
                    // Both requests are started before either is awaited, so they run
                    // concurrently. The organization result is checked first, so when both fail
                    // the organization error is returned.
                    Task<MilezoEventArgs> orgApiTask = mOrgApiManager.GetUpdatedData(ct);
                    Task<MilezoEventArgs> farmTask = mFarmApiManager.GetUpdatedData(null, ct);

                    var organizationResult = await orgApiTask;
                    var farmResult = await farmTask;
                    if (!organizationResult.IsSuccess)
                    {
                        // Failure returns skip the local read and do not raise DataUpdated.
                        return new MilezoEventArgs<FarmInfo>(organizationResult);
                    }
                    if (!farmResult.IsSuccess)
                    {
                        return new MilezoEventArgs<FarmInfo>(farmResult);
                    }
                }
                // In demo mode nothing is fetched, and the current local data is returned and
                // raised.
                using (var r = mDbService.CreateReadable())
                {
                    results = CreateResult(r);
                }
                DataUpdated?.Invoke(results);
                return results;
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// FarmHasConnectedBFN keeps the caller's list as given. Dirty ids are added in the order
        /// of orderedFarms, and ids in dirtyFarms that match no farm are ignored.
        /// </summary>
        public FarmInfo PopulatePropertiesData(List<Farm> orderedFarms, List<string> farmsConnectedBfn,
            List<string> dirtyFarms = null)
        {
            var farmInfo = new FarmInfo
            {
                FarmData = PopulateFarmPropertiesData(orderedFarms),
                FarmHasConnectedBFN = farmsConnectedBfn,
            };
            foreach (var farm in orderedFarms)
            {
                if (( dirtyFarms != null ) && dirtyFarms.Contains(farm.Id))
                    farmInfo.FarmDirtyIdList.Add(farm.Id);
            }
            return farmInfo;
        }

        private List<BaseObjProperty<Organization>> PopulateOrganizationPropertiesData(Organization organization)
        {
            // Each property gets the organization set as Obj before Initialize is called on it.
            var organizationProperties = mOrganizationManager.GetPropertyList().Cast<BaseObjProperty<Organization>>().ToList();
            foreach (var orgProp in organizationProperties)
            {
                orgProp.Obj = organization;
                orgProp.Initialize();
            }
            return organizationProperties;
        }

        private List<List<BaseObjProperty<Farm>>> PopulateFarmPropertiesData(List<Farm> farms)
        {
            var totalFarmProperties = new List<List<BaseObjProperty<Farm>>>();
            foreach (var farm in farms)
            {
                // GetPropertyList is called once per farm, so each farm's inner list comes from
                // its own call. Obj is set before Initialize so initialization sees the farm.
                var farmProperties = mFarmManager.GetPropertyList().Cast<BaseObjProperty<Farm>>().ToList();
                foreach (var farmProp in farmProperties)
                {
                    farmProp.Obj = farm;
                    farmProp.Initialize();
                }
                totalFarmProperties.Add(farmProperties);
            }
            return totalFarmProperties;
        }

        private FarmInfo SortFarms(FarmInfo farmInfo)
        {
            var sortingList = new List<ObjectForSort<List<BaseObjProperty<Farm>>>>();
            foreach (var prop in farmInfo.FarmData)
            {
                // Every property list must contain a numeric priority property; otherwise the cast
                // yields null and reading SafeNumericValue throws.
                var priorityProp = prop.Find(p => p.Metadata.Id == PriorityProperty.METADATA_ID) as BaseTypeNumericObjProperty<Farm> ;
                var temp = new ObjectForSort<List<BaseObjProperty<Farm>>>
                {
                    Obj = prop,
                    FirstSortKey = priorityProp.SafeNumericValue
                };
                sortingList.Add(temp);
            }
            // OrderBy is stable, so farms with equal keys keep the Priority order from the query.
            // Keys 2, 1, 2 give the order second, first, third.
            sortingList = sortingList.OrderBy(t => t.FirstSortKey).ToList();
            // The same FarmInfo is reordered in place and returned.
            farmInfo.FarmData = sortingList.Select(p => p.Obj).ToList();
            return farmInfo;
        }

        public bool IsSingleOrganization()
        {
            using (var r = mDbService.CreateReadable())
            {
                // Returns true when there are zero or one organizations.
                return ( mOrganizationManager.GetAllQuery(r).Count() > 1 ) ? false : true;
            }
        }
    }
}
