/*
 * Lists the farms of one organization ordered by priority and switches the app's selected farm.
 * SetSelectedFarm stores the choice first. Outside demo mode it then pauses sync, starts the
 * organization, farm and plugin data loaders, waits for every task they return, and reports
 * success or a farm-switch connection error. That verdict is based on results the loaders place in
 * one shared dictionary. GetFarmInfo reads only local data, while GetFarmInfoFromServer refreshes
 * farm data through the API first and raises DataUpdated. Restoring saved state rebuilds the name
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Data.Overview;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Organizations.Selection
{
    public class OrganizationSelectionFarmController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private FarmApiManager mFarmApiManager;
        private FarmManager mFarmManager;
        private OrganizationDataLoader mOrganizationDataLoader;
        private FarmDataLoader mFarmDataLoader;
        private PluginHost mPluginHost;
        private ISyncService mDataSyncService;
        private ApplicationSettings mAppSettings;
        private IMilezoAppService mAppService;

        public OrganizationSelectionFarmController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider, FarmApiManager farmApiManager, FarmManager farmManager, 
                OrganizationDataLoader organizationDataLoader, FarmDataLoader farmDataLoader, PluginHost pluginHost, ISyncService dataSyncService, ApplicationSettings appSettings, IMilezoAppService appService)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFarmApiManager = farmApiManager;
            mFarmManager = farmManager;
            mOrganizationDataLoader = organizationDataLoader;
            mFarmDataLoader = farmDataLoader;
            mPluginHost = pluginHost;
            mDataSyncService = dataSyncService;
            mAppSettings = appSettings;
            mAppService = appService;
        }

        //
        // UI Access Farm
        //
        #region UI Access Farm

        public Task<MilezoEventArgs<UiModelOverview<Farm>>> GetFarmInfo(string organizationId)
        {
            var taskId = nameof(OrganizationSelectionFarmController) + "." + nameof(GetFarmInfo);
            return PerformTask(taskId, ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // CreateResult reads through the unit of work, so it runs before the using
                    // block disposes it, and its synchronous result is wrapped in a completed
                    // task.
                    return Task.FromResult(CreateResult(readableDb, organizationId));
                }
            });
        }

        public Task<MilezoEventArgs> SetSelectedFarm(string farmId)
        {
            // One token source is handed both to PerformTask and to every loader below, so all the
            // loads share a single cancellation source.
            var cts = new CancellationTokenSource();
            
            var taskId = nameof(OrganizationSelectionFarmController) + "." + nameof(SetSelectedFarm);
            return PerformTask(taskId, async ct =>
            {
                // The selection is committed before any loading starts, so it stays stored even if
                // the loaders fail or throw.
                using (var db = mDbService.CreateWritable(true))
                {
                    mAppService.SetSelectedFarm(db, farmId);
                    db.Commit();
                }
 
                if (!mAppSettings.IsDemo)
                {
                    // Sync is paused before any loader starts.
                    await mDataSyncService.Pause();
                    try
                    {

                    // Bundles from every registered plugin are flattened into one list.
                    var bundles = mPluginHost.Plugins.Values.SelectMany(p => p.Bundles).ToList();

                    // start various loading processes
                    var executingTasks = new Dictionary<string, Task>();
                    // Every loader gets this same dictionary, and it is read only after all the
                    // tasks have finished, when the success check below runs.
                    var executingResults = new Dictionary<string, MilezoEventArgs>();

                    // Awaiting Load only yields the loader's tasks, keyed by name, and they go on
                    // running. Dictionary.Add throws on a repeated key, so task keys must be
                    // distinct across all loaders.
                    var loadOrganizationTasks = await mOrganizationDataLoader.Load(executingResults, false, cts);
                    foreach (var t in loadOrganizationTasks)
                    {
                        executingTasks.Add(t.Key, t.Value);
                    }

                    var loadFarmTasks = await mFarmDataLoader.Load(executingResults, false, cts);
                    foreach (var t in loadFarmTasks)
                    {
                        executingTasks.Add(t.Key, t.Value);
                    }

                    // For Plugin loaders, as they have custom specified data loaders, grab them and run them. Plugins with no specific data loaders will be skipped.
                    foreach (var bundle in bundles)
                    {
                        // Only bundles that implement IDataLoader and not IDemoDataLoader are run.
                        if (bundle is IDataLoader loader && !(bundle is IDemoDataLoader))
                        {
                            var myPluginBundleTasks = await loader.Load(executingResults, false, cts);

                            foreach (var t in myPluginBundleTasks)
                            {
                                executingTasks.Add(t.Key, t.Value);
                            }
                        }
                    }

                    // wait for them all to finish
                    await Task.WhenAll(executingTasks.Values);

                    MilezoEventArgs result;

                    // A loader result counts as a failure when its state is Error or Fail.
                    var hasFailures = executingResults.Values.Count(r => r.State == ResultState.Error || r.State == ResultState.Fail) > 0;
                    if (!hasFailures)
                    {
                        result = new MilezoEventArgs(ResultState.Success);
                    }
                    else
                    {
                        // The callers show this error and then still open the selected farm.
                        result = new MilezoEventArgs(new MainErrorHelper().GetMobErrorInfo(MainErrorCode.FarmSelectionSwitchingConnectionError, MobErrorType.Error));
                    }

                    return await Task.FromResult(result);
                    }
                    finally
                    {
                        // Sync resumes once loading ends, whether it completed or threw.
                        mDataSyncService.Resume();
                    }
                }
                else
                {
                    // Demo mode reports success at once, without pausing sync or starting any
                    // loader.
                    return await Task.FromResult(new MilezoEventArgs(ResultState.Success));
                }

            }, cts);
        }
        
        public string SaveInstanceState(UiModelOverview<Farm> data)
        {
            return data.Serialize();
        }

        public UiModelOverview<Farm> RestoreInstanceState(string value)
        {
            // restoring the saved state to it's original state before going into a different screen
            var data = value.Deserialize<UiModelOverview<Farm>>();

            // Properties should be re-initialized to bind back to UI object
            data.Properties = InitializeFarmProperties(data.Objs);

            return data;
        }

        #endregion "UI Access Farm"


        #region Private methods start
        

        /// <summary>
        /// Compile all necessary data after the api calls and db calls are done so that the plugin can properly display all necessary data
        /// </summary>
        private MilezoEventArgs<UiModelOverview<Farm>> CreateResult(DatabaseUnitOfWork readableDb, string organizationId)
        {
            var milezoEventArgs = new MilezoEventArgs<UiModelOverview<Farm>>();

            // GetDataForOrg limits the farms to the given organization id.
            var farms = mFarmManager.GetDataForOrg(readableDb, organizationId).ToList();
            // Sorts ascending by Priority, and LINQ ordering keeps ties in their original order;
            // priorities 3, 1, 2 come out as 1, 2, 3.
            farms = (from p in farms orderby p.Priority select p).ToList();
            var properties = InitializeFarmProperties(farms);

            milezoEventArgs.Data = new UiModelOverview<Farm> {Objs = farms, Properties = properties};

            return milezoEventArgs;
        }

        /// <summary>
        /// Builds one name property per farm in list order, so the property at index i belongs to
        /// the farm at index i.
        /// </summary>
        private List<BaseObjProperty<Farm>> InitializeFarmProperties(List<Farm> objList)
        {
            var propertyList = new List<BaseObjProperty<Farm>>();

            foreach (var farm in objList)
            {
                var nameProperty = new NameProperty {Obj = farm};
                nameProperty.Initialize();
                propertyList.Add(nameProperty);
            }

            return propertyList;
        }

        #endregion "Private methods end"


        #region "Service data update"

        /// <summary>
        /// In this class the event is raised only by GetFarmInfoFromServer; GetFarmInfo never
        /// raises it.
        /// </summary>
        public event Action<MilezoEventArgs<UiModelOverview<Farm>>> DataUpdated;

        public Task<MilezoEventArgs<UiModelOverview<Farm>>> GetFarmInfoFromServer(string organizationId)
        {
            var taskId = nameof(OrganizationSelectionFarmController) + "." + nameof(GetFarmInfoFromServer);
            return PerformTask(taskId, async ct =>
            {
                if (!mAppSettings.IsDemo)
                {
                    // In demo mode this API refresh is skipped. On failure the error is returned
                    // directly, so no local read happens and DataUpdated is not raised.
                    var dataEvent = await mFarmApiManager.GetUpdatedData(null, ct);
                    if (!dataEvent.IsSuccess)
                    {
                        return new MilezoEventArgs<UiModelOverview<Farm>>(dataEvent);
                    }
                }

                using (var readableDb = mDbService.CreateReadable())
                {
                    // The local read comes after the API refresh, so the list reflects whatever
                    // the refresh stored.
                    var orgFarmData = CreateResult(readableDb, organizationId);

                    // any data the subscribes want to reflect from the work done on API calls and/or DB calls
                    DataUpdated?.Invoke(orgFarmData);

                    // Subscribers have already run by this point, while the unit of work was still
                    // open.
                    return orgFarmData;
                }
            });
        }
        #endregion "Service data update"

    }
}
