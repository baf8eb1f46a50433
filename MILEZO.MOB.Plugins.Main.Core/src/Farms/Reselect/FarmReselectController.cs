/*
 * Decides what the farm reselection screen shows and applies the farm the user picks. CreateResult
 * reads the selected organization and its farms and picks one of five outcomes: no organization, a
 * list of farms to switch to, one of two create-farm prompts, or no farm. SetSelectedFarm pauses
 * sync, saves the choice and, outside demo mode, reloads data through FarmDataLoader and each
 * non-demo IDataLoader bundle before resuming sync. GetDataFromServer refreshes farms from the
 * server first, then rebuilds the result and raises DataUpdated.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Reselect
{

    public class FarmReselectController : CoreController
    {

        private readonly IDatabaseService mDbService;
        private IMilezoAppService mAppService;
        private ISyncService mDataSyncService;
        private FarmApiManager mFarmApiManager;
        private PluginHost mPluginHost;
        private FarmDataLoader mFarmDataLoader;
        private ApplicationSettings mAppSettings;
        private OrganizationManager mOrgManager;
        private FarmManager mFarmManager;
        private LocationManager mLocationManager;

        public FarmReselectController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, IMilezoAppService appService, ISyncService dataSyncService, FarmApiManager farmApiManager, PluginHost pluginHost, FarmDataLoader farmDataLoader, ApplicationSettings appSettings,OrganizationManager orgManager, FarmManager farmManager
            , LocationManager locationManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFarmApiManager = farmApiManager;
            mAppService = appService;
            mDataSyncService = dataSyncService;
            mPluginHost = pluginHost;
            mFarmDataLoader = farmDataLoader;
            mAppSettings = appSettings;
            mOrgManager = orgManager;
            mFarmManager = farmManager;
            mLocationManager = locationManager;
        }

        public Task<MilezoEventArgs<FarmReselectData>> GetData()
        {
            return PerformTask("FarmReselectController.GetData", async ct =>
            {
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable()) {                    
                    // CreateResult is synchronous; Task.FromResult only fits it into the async
                    // lambda. The unit of work stays open until it returns.
                    return await Task.FromResult(CreateResult(readableDb));            
                }
            });
        }

        private MilezoEventArgs<FarmReselectData> CreateResult(DatabaseUnitOfWork readableDb)
        {
            MilezoEventArgs<FarmReselectData> results = new MilezoEventArgs<FarmReselectData>();
            results.Data = new FarmReselectData();
            
            var curOrg = mOrgManager.GetData(readableDb, mAppSettings.SelectedOrganization);
            // The query is built for every call but is only enumerated once an organization is
            // found.
            var farmQuery = mFarmManager.GetDataQueryBySelectedOrg(readableDb);
            if (curOrg == null)
            {
                results.Data.Type = FarmReselectType.NoOrganization;
                results.Data.Message = MainStrings.FarmReselect_NoOrganization;
            }
            else if (farmQuery.Count() > 0)
            {
                // The first farm in the query becomes the preselected one. Each farm then adds one
                // name property and one HasDevice flag, so Datas and HasConnectedBfnLocation stay
                // index-aligned; for example, three farms give two lists of three.
                string selectedFarmId = farmQuery.First().Id;
                List<BaseTypeStringObjProperty<Farm>> datas = new List<BaseTypeStringObjProperty<Farm>>();
                List<bool> hasConnectedBfnLocation = new List<bool>();
                foreach (Farm farm in farmQuery)
                {
                    NameProperty name = new NameProperty();
                    name.Obj = farm;
                    // The property is initialized from the farm it wraps before it is added to the
                    // list.
                    name.Initialize();

                    datas.Add(name);

                    hasConnectedBfnLocation.Add(farm.HasDevice);
                }

                results.Data.Type = FarmReselectType.SwitchFarm;
                results.Data.Message = MainStrings.FarmReselect_SwitchFarmMessage;
                results.Data.Datas = datas;
                results.Data.SelectedFarmId = selectedFarmId;
                results.Data.HasConnectedBfnLocation = hasConnectedBfnLocation;
            }
            else if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM))
            {
                // Reached only when there are no farms and the user has the create/delete farm
                // permission. Whether a farm id is still saved in settings picks between the two
                // create messages.
                if (string.IsNullOrEmpty(mAppSettings.SelectedFarm))
                {
                    results.Data.Type = FarmReselectType.CreateFarmType1;
                    results.Data.Message = MainStrings.FarmReselect_CreateFarmMessage1;
                }
                else
                {
                    results.Data.Type = FarmReselectType.CreateFarmType2;
                    results.Data.Message = MainStrings.FarmReselect_CreateFarmMessage2;
                }
            }
            else
            {
                // No farms and no permission to create one.
                results.Data.Type = FarmReselectType.NoFarm;
                results.Data.Message = MainStrings.FarmReselect_NoFarm;
            }

            return results;
        }

        public Task<MilezoEventArgs> SetSelectedFarm(string farmId)
        {
            // One token source is shared by this PerformTask call and every loader started below.
            CancellationTokenSource cts = new CancellationTokenSource();
            return PerformTask("FarmReselectController.SetSelectedFarm", async ct =>
            {
                // Sync is paused before the farm changes. The finally block resumes it whether the
                // save and reload succeed or throw.
                await mDataSyncService.Pause();
                MilezoEventArgs result;
                try
                {
                using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable())
                {
                    // The new farm is committed before any loader runs, so the loaders read the
                    // new selection.
                    mAppService.SetSelectedFarm(writableDb, farmId);
                    writableDb.Commit();
                }
              
                if (!mAppSettings.IsDemo)
                {
                    // Bundles from all loaded plugins are gathered into one list before any loader
                    // starts.
                    List<Object> bundles = new List<Object>(mPluginHost.Plugins.Values.SelectMany(p => p.Bundles));

                    Dictionary<string, Task> executingTasks = new Dictionary<string, Task>();
                    // Every loader shares this dictionary and writes its result here under its own
                    // key. A key repeated across loaders makes the Add into executingTasks throw.
                    Dictionary<string, MilezoEventArgs> executingResults = new Dictionary<string, MilezoEventArgs>();
                    //load data of farm data loader
                    foreach (KeyValuePair<string, Task> key in await mFarmDataLoader.Load(executingResults, false, cts))
                    {
                        executingTasks.Add(key.Key, key.Value);
                    }

                    foreach (Object bundle in bundles)
                    {
                        //take only IDataLoader
                        if (bundle is IDataLoader dataLoader && !(bundle is IDemoDataLoader))
                        {
                            foreach (KeyValuePair<string, Task> key in await dataLoader.Load(executingResults, false, cts))
                            {
                                executingTasks.Add(key.Key, key.Value);
                            }
                        }
                    }

                    // Waits for every loader task, so a single faulted task makes this await throw;
                    // Resume below still runs.
                    await Task.WhenAll(executingTasks.Values);

                    int count = executingResults.Values.Count(r => r.State == ResultState.Success || r.State == ResultState.NoContent);
                    if (count == 0)
                    {
                        result = new MilezoEventArgs(ResultState.Success);
                    }
                    else
                        result = new MilezoEventArgs(ResultState.Success);
                }
                else result = new MilezoEventArgs(ResultState.Success);
                }
                finally
                {
                    mDataSyncService.Resume();
                }

                return result;
            }, cts);
        }

        #region update data from server
        /// <summary>
        /// Raised with each rebuilt result from GetDataFromServer, synchronously and while the
        /// readable unit of work is still open.
        /// </summary>
        public event Action<MilezoEventArgs<FarmReselectData>> DataUpdated;

        /// <summary>
        /// Outside demo mode, a failed server refresh returns that failure early and raises no
        /// event. In demo mode the server is not called and the local data is used as it is.
        /// </summary>
        public virtual Task<MilezoEventArgs<FarmReselectData>> GetDataFromServer()
        {
            return PerformTask("FarmDetailsController.GetDataFromServer", async ct =>
            {
                if (!mAppSettings.IsDemo)
                {
                    // Passing null to GetUpdatedData requests the refresh without naming a
                    // specific farm.
                    var serverResult = await mFarmApiManager.GetUpdatedData(null, ct);
                    if (!serverResult.IsSuccess)
                    {
                        return new MilezoEventArgs<FarmReselectData>(serverResult);
                    }
                }
               
                MilezoEventArgs<FarmReselectData> results;
                using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                {
                    results = CreateResult(readableDb);
                    DataUpdated?.Invoke(results);
                }

                return results;
            });
        }

        #endregion
    }

    /// <summary>
    /// Carries the chosen outcome to the screen. Both lists start empty, so callers can read them
    /// even for outcomes that list no farms.
    /// </summary>
    public class FarmReselectData
    {
        public FarmReselectType Type { get; set; }
        public string Message { get; set; }
        public List<BaseTypeStringObjProperty<Farm>> Datas { get; set; }
        public string SelectedFarmId { get; set; }
        public List<bool> HasConnectedBfnLocation { get; set; }

        public FarmReselectData()
        {
            Datas = new List<BaseTypeStringObjProperty<Farm>>();
            HasConnectedBfnLocation = new List<bool>();
        }
    }

}
