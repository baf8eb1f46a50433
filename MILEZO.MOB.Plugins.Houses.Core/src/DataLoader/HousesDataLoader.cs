/*
 * Starts background refreshes of the five house activity data sets for the selected farm, and
 * clears their cached rows when the data expires. Load gives each API manager's GetUpdatedData
 * call a continuation that stores the outcome in the caller's shared results dictionary under a
 * lock. It returns those continuation tasks keyed by the manager's type name, so the caller can
 * await each one and find its result under the same key. Unload deletes the log and activity
 * tables from both the cache database and the merged database.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Locations.Logs;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.DataLoader
{
    /// <summary>
    /// Sample Data DataLoader
    /// </summary>
    public class HouseLogDemoTemplate
    {
        /// <summary>
        /// Serialized under the name "activitylogs".
        /// </summary>
        [DataMember(Name = "activitylogs")]
        public System.Collections.Generic.IEnumerable<MILEZO.MOB.Api.Location.Logs.LocationLogResponseData> ActivityLogs { get; set; }
    }

    public class HousesDataLoader : IDataLoader
    {
        #region Managers

        /// <summary>
        /// The five managers below are injected, each used once per Load for one activity type and
        /// flagged in the constructor.
        /// </summary>
        private readonly LocationCleaningApiManager mHouseCleaningApiManager;
        private readonly LocationCleaningDrinkingSystemApiManager mHouseCleaningDrinkingSystemApiManager;
        private readonly LocationDisinfectionApiManager mHouseDisinfectionApiManager;
        private readonly LocationEmergencyPowerSupplyTestApiManager mHouseEmergencyPowerSupplyTestApiManager;
        private readonly LocationPestControlApiManager mHousePestControlApiManager;

        #endregion


        /// <summary>
        /// Supplies SelectedFarm, which decides whether Load fetches anything and which farm is
        /// requested.
        /// </summary>
        readonly ApplicationSettings mAppSettings;

        #region Constructor

        public HousesDataLoader(LocationCleaningApiManager houseCleaningApiManager,
                                LocationCleaningDrinkingSystemApiManager houseCleaningDrinkingSystemApiManager,
                                LocationDisinfectionApiManager houseDisinfectionApiManager,
                                LocationEmergencyPowerSupplyTestApiManager houseEmergencyPowerSupplyTestApiManager,
                                LocationPestControlApiManager housePestControlApiManager,
                                ApplicationSettings appSettings)
        {
            mHouseCleaningApiManager = houseCleaningApiManager;
            mHouseCleaningDrinkingSystemApiManager = houseCleaningDrinkingSystemApiManager;
            mHouseDisinfectionApiManager = houseDisinfectionApiManager;
            mHouseEmergencyPowerSupplyTestApiManager = houseEmergencyPowerSupplyTestApiManager;
            mHousePestControlApiManager = housePestControlApiManager;

            mAppSettings = appSettings;

            // Each manager gets IsDataLoadingState set to true as soon as the loader is built,
            // before any Load call.
            mHouseCleaningApiManager.IsDataLoadingState = true;
            mHouseCleaningDrinkingSystemApiManager.IsDataLoadingState = true;
            mHouseDisinfectionApiManager.IsDataLoadingState = true;
            mHouseEmergencyPowerSupplyTestApiManager.IsDataLoadingState = true;
            mHousePestControlApiManager.IsDataLoadingState = true;
        }
        #endregion

        #region IDataLoader

        /// <summary>
        /// Load the data needed by controllers in the parent core class
        /// </summary>
        /// <returns></returns>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            // Stays empty, and is returned that way, when no usable farm is selected.
            var eventTasks = new Dictionary<string, Task>();

            Guid fGuid;
            // A null, empty or malformed SelectedFarm fails TryParse, and an all-zero GUID is
            // rejected explicitly, so in both cases no request is started. The parsed value is
            // only checked; the managers receive the original string.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out fGuid) && fGuid != Guid.Empty)
            {
                // The manager's runtime full type name is the shared key in both eventTasks and
                // results, letting the caller pair each returned task with its stored result.
                // Because results.Add throws on a duplicate key, results must not already hold
                // these keys when Load is called.
                var cleaningKey = mHouseCleaningApiManager.GetType().FullName;
                // GetUpdatedData starts at once, so all five fetches run concurrently and Load
                // itself never waits for them. The continuation has no cancellation token of its
                // own, so it runs whatever way the fetch ends.
                var cleaningTasks = mHouseCleaningApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith((task) =>
                {
                    if (task.IsCompleted)
                    {
                        // Continuations can run on different threads at the same time and
                        // Dictionary is not thread-safe, so every write to results goes through a
                        // lock on the dictionary itself; readers that overlap the tasks need the
                        // same lock.
                        lock (results) { results.Add(cleaningKey, task.Result); }
                    }
                });
                // The stored task is the continuation, not the fetch, so awaiting it also means
                // the result has already been added to results.
                eventTasks.Add(cleaningKey, cleaningTasks);


                var cleanDrinkingSystemKey = mHouseCleaningDrinkingSystemApiManager.GetType().FullName;
                var cleanDrinkingSystemTasks = mHouseCleaningDrinkingSystemApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith((task) =>
                {
                    if (task.IsCompleted)
                    {
                        lock (results) { results.Add(cleanDrinkingSystemKey, task.Result); }
                    }
                });
                eventTasks.Add(cleanDrinkingSystemKey, cleanDrinkingSystemTasks);


                var disinfectionKey = mHouseDisinfectionApiManager.GetType().FullName;
                var disinfectionTasks = mHouseDisinfectionApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith((task) =>
                {
                    if (task.IsCompleted)
                    {
                        lock (results) { results.Add(disinfectionKey, task.Result); }
                    }
                });
                eventTasks.Add(disinfectionKey, disinfectionTasks);

                var emergencyPowerSupplyTestKey = mHouseEmergencyPowerSupplyTestApiManager.GetType().FullName;
                var emergencyPowerSupplyTestTasks = mHouseEmergencyPowerSupplyTestApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith((task) =>
                {
                    if (task.IsCompleted)
                    {
                        lock (results) { results.Add(emergencyPowerSupplyTestKey, task.Result); }
                    }
                });
                eventTasks.Add(emergencyPowerSupplyTestKey, emergencyPowerSupplyTestTasks);


                var pestControlKey = mHousePestControlApiManager.GetType().FullName;
                var pestControlTasks = mHousePestControlApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith((task) =>
                {
                    if (task.IsCompleted)
                    {
                        lock (results) { results.Add(pestControlKey, task.Result); }
                    }
                });
                eventTasks.Add(pestControlKey, pestControlTasks);

            }

            // Load does no asynchronous work of its own; it hands back an already completed task
            // wrapping the dictionary of running tasks.
            return Task.FromResult(eventTasks);
        }

        /// <summary>
        /// Called when the data app should expire
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            //Cache
            writableDb.Db.Connection.DeleteAll<LocationLog>();
            // These five deletes, with the LocationLog delete above, clear the cache database on
            // Db.
            writableDb.Db.Connection.DeleteAll<LocationCleaning>();
            writableDb.Db.Connection.DeleteAll<LocationCleaningDrinkingSystem>();
            writableDb.Db.Connection.DeleteAll<LocationDisinfection>();
            writableDb.Db.Connection.DeleteAll<LocationEmergencyPowerSupplyTest>();
            writableDb.Db.Connection.DeleteAll<LocationPestControl>();

            //Merge
            writableDb.MergedDb.Connection.DeleteAll<LocationLog>();
            // The merged database on MergedDb is cleared as well, since HouseLogController reads
            // activity rows from there.
            writableDb.MergedDb.Connection.DeleteAll<LocationCleaning>();
            writableDb.MergedDb.Connection.DeleteAll<LocationCleaningDrinkingSystem>();
            writableDb.MergedDb.Connection.DeleteAll<LocationDisinfection>();
            writableDb.MergedDb.Connection.DeleteAll<LocationDisinfection>();
            writableDb.MergedDb.Connection.DeleteAll<LocationEmergencyPowerSupplyTest>();
            writableDb.MergedDb.Connection.DeleteAll<LocationPestControl>();

        }

        #endregion
    }
}
