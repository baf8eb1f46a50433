/*
 * Builds the farm picker list and switches the active farm. GetOwnOrganizationFarms reads the
 * current selection and the selected organization's farms in one readable unit of work and returns
 * them behind a header row. SetSelectedFarm pauses data sync and commits the new selection.
 * Outside demo mode it then starts the farm loader and every plugin bundle that loads data, waits
 * for all of them, and reports Error if any result is in an error state. Sync is resumed in a
 * finally block, so a switch that throws still resumes it.
 */
using MOB.Common.DB;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Farms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core
{
    /// <summary>
    /// One row of the farm picker; the header row has IsHeader set and an empty FarmId, while farm
    /// rows carry the farm's id and name.
    /// </summary>
    public class FarmSelectionInfo
    {
        public bool IsHeader { get; set; }
        public bool IsSelectedFarm { get; set; }
        public string FarmId { get; set; }
        public string FarmName { get; set; }
        /// <summary>
        /// Taken from the farm's HasDevice flag.
        /// </summary>
        public bool IsConnectedToBFN { get; set; }
    }

    /// <summary>
    /// Runs its asynchronous work through PerformTask on the medium-priority scheduler handed to
    /// the base class.
    /// </summary>
    public class FarmSelectionViewController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private IMilezoAppService mAppService;
        private Data.Sync.ISyncService mDataSyncService;
        private FarmManager mFarmManager;
        private Data.Locations.LocationManager mLocationManager;
        private FarmDataLoader mFarmDataLoader;
        private Common.Plugins.PluginHost mPluginHost;
        private Data.Settings.ApplicationSettings mAppSettings;

        public FarmSelectionViewController(global::MOB.Common.TaskAction.ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, IMilezoAppService appService, Data.Sync.ISyncService dataSyncService,
            FarmManager farmManager, Data.Locations.LocationManager locationManager, FarmDataLoader farmDataLoader, Common.Plugins.PluginHost pluginHost, Data.Settings.ApplicationSettings appSettings) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppService = appService;
            mFarmManager = farmManager;
            mLocationManager = locationManager;
            mFarmDataLoader = farmDataLoader;
            mPluginHost = pluginHost;
            mDataSyncService = dataSyncService;
            mAppSettings = appSettings;
        }

        /// <summary>
        /// The header row is always first. If no farm is selected, the list holds only the header.
        /// Otherwise farms follow in ascending Priority, and the one whose Id equals the selected
        /// farm's Id is flagged. Example: farms with Priority 2 and 1 come out as header, the
        /// Priority 1 farm, then the Priority 2 farm.
        /// </summary>
        public List<FarmSelectionInfo> GetOwnOrganizationFarms()
        {
            var list = new List<FarmSelectionInfo>();
            var header = new FarmSelectionInfo() { IsHeader = true, IsSelectedFarm = false, FarmId = string.Empty, 
                FarmName = Resources.MainStrings.LeftMenu_SelectFarm };
            list.Add(header);

            using (var uow = mDbService.CreateReadable())
            {
                var selectedFarm = mAppService.GetSelectedFarm(uow);
                if (selectedFarm != null)
                {
                    var farms = mFarmManager.GetDataQueryBySelectedOrg(uow);
                    foreach (var farm in farms.OrderBy(x => x.Priority))
                    {
                        var farmInfo = new FarmSelectionInfo() {
                            IsHeader = false,
                            IsSelectedFarm = selectedFarm.Id == farm.Id,
                            FarmId = farm.Id,
                            FarmName = farm.Name,
                            IsConnectedToBFN = farm.HasDevice
                        };
                        list.Add(farmInfo);
                    }

                    return list;
                }
            }

            return list;
        }

        public Task<MilezoEventArgs> SetSelectedFarm(string farmId)
        {
            // The same token source goes to PerformTask and to every Load call, so they all share
            // one cancellation.
            var cts = new System.Threading.CancellationTokenSource();

            return PerformTask<MilezoEventArgs>(nameof(FarmSelectionViewController) + "." + nameof(SetSelectedFarm), async (ct) =>
            {
                // Pause is awaited before the try, so if Pause itself throws, the Resume in
                // finally does not run.
                await mDataSyncService.Pause();
                MilezoEventArgs result;
                try
                {
                // The new selection is committed before any loader is started.
                using (var uow = mDbService.CreateWritable(true))
                {
                    mAppService.SetSelectedFarm(uow, farmId);
                    uow.Commit();
                }

                if (!mAppSettings.IsDemo)
                {
                    var bundles = mPluginHost.Plugins.Values.SelectMany(p => p.Bundles).ToList();
                    var executingTasks = new Dictionary<string, Task>();
                    var executingResults = new Dictionary<string, MilezoEventArgs>();

                    // Every loader gets the shared results dictionary, which is read only after
                    // all tasks finish. Task keys must differ across all loaders, because
                    // Dictionary.Add throws on a duplicate.
                    foreach (var task in await mFarmDataLoader.Load(executingResults, false, cts))
                    {
                        executingTasks.Add(task.Key, task.Value);
                    }

                    foreach (var bundle in bundles)
                    {
                        var loader = bundle as IDataLoader;
                        // Bundles that also implement IDemoDataLoader are skipped, because this
                        // branch runs only outside demo mode.
                        if (loader != null && !(bundle is IDemoDataLoader))
                        {
                            foreach (var task in await loader.Load(executingResults, false, cts))
                            {
                                executingTasks.Add(task.Key, task.Value);
                            }
                        }
                    }

                    // If any task faults, WhenAll rethrows here; the finally block still resumes
                    // sync.
                    await Task.WhenAll(executingTasks.Values);

                    // A single Error or MAJOR_ERROR result makes the whole switch Error. For
                    // example, results Ok, Ok, MAJOR_ERROR give a count of 1 and so Error. An
                    // empty result set counts as Ok.
                    if (executingResults.Values.Count(r => r.State == global::MOB.Common.Data.ResultState.Error ||
                            r.State == global::MOB.Common.Data.ResultState.MAJOR_ERROR) == 0)
                        result = new MilezoEventArgs(global::MOB.Common.Data.ResultState.Ok);
                    else
                        result = new MilezoEventArgs(global::MOB.Common.Data.ResultState.Error);
                }
                else
                {
                    // In demo mode nothing is reloaded, and the switch reports Ok once the
                    // selection is committed.
                    result = new MilezoEventArgs(global::MOB.Common.Data.ResultState.Ok);
                }
                }
                finally
                {
                    // Sync resumes whether the switch completed or threw.
                    mDataSyncService.Resume();
                }

                return await Task.FromResult(result);
            }, cts, TaskCreationOptions.HideScheduler);
        }
    }
}
