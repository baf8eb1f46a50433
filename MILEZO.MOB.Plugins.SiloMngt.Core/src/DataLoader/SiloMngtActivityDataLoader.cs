/*
 * Fetches updated silo activity data for the selected farm and clears it again on unload. Load
 * starts one request per activity manager: feed deliveries, fill levels, cleanings, disinfections
 * and maintenances. It returns these pending tasks in a dictionary keyed by each manager's runtime
 * type name. A continuation on each request adds its result to the caller's shared results
 * dictionary under the same key, so a caller can await a task and then read its result by that
 * key. Unload empties the activity and log tables in both the plain and the merged database.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.Logs;

using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.DataLoader
{
    public class SiloMngtActivityDataLoader : IDataLoader
    {
        /// <summary>
        /// The managers and settings are kept for the lifetime of the loader and are reused on
        /// every Load call.
        /// </summary>
        public SiloMngtActivityDataLoader(
            SiloFeedDeliveryApiManager feedDeliveryApiManager,
            SiloFillLevelApiManager fillLevelApiManager,
            SiloCleaningApiManager cleaningApiManager,
            SiloDisinfectionApiManager disinfectionApiManager,
            SiloMaintenanceApiManager maintenanceApiManager,
            ApplicationSettings appSettings)
        {
            mFeedDeliveryApiManager = feedDeliveryApiManager;
            mFillLevelApiManager = fillLevelApiManager;
            mCleaningApiManager = cleaningApiManager;
            mDisinfectionApiManager = disinfectionApiManager;
            mMaintenanceApiManager = maintenanceApiManager;
            mAppSettings = appSettings;

            // The loading flag is set on every manager as soon as the loader is built, before any
            // Load call, and nothing in this class sets it back.
            mFeedDeliveryApiManager.IsDataLoadingState = true;
            mFillLevelApiManager.IsDataLoadingState = true;
            mCleaningApiManager.IsDataLoadingState = true;
            mDisinfectionApiManager.IsDataLoadingState = true;
            mMaintenanceApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// Returns an already completed task that wraps the dictionary, so awaiting Load does not
        /// wait for any request. The requests are started one after another without being awaited,
        /// so they can run at the same time, and the caller must await the inner tasks itself.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var res = new Dictionary<string, Task>();

            // If SelectedFarm does not parse as a GUID other than Guid.Empty, no request is made
            // and the returned dictionary is empty. The managers receive the raw settings string,
            // not the parsed Guid.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out Guid farmKey) && farmKey != Guid.Empty)
            {
                // The key is the full name of the manager's runtime class, so a subclass passed in
                // gets its own key. The same string is used in both res and results.
                string silofeedDeliveryKey = mFeedDeliveryApiManager.GetType().FullName;
                var feedDeliveryTask = mFeedDeliveryApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                .ContinueWith(task =>
                {
                    // Continuations can run on different threads, and results is also filled by
                    // other loaders, so each Add is made under a lock on that dictionary. Add
                    // throws if the key is already present, so a given results dictionary can take
                    // each manager's key only once.
                    if (task.IsCompleted)
                        lock (results) { results.Add(silofeedDeliveryKey, task.Result); }
                });
                res.Add(silofeedDeliveryKey, feedDeliveryTask);

                string fillLevelKey = mFillLevelApiManager.GetType().FullName;
                var fillLevelTask = mFillLevelApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                .ContinueWith(task =>
                {
                    if (task.IsCompleted)
                        lock (results) { results.Add(fillLevelKey, task.Result); }
                });
                res.Add(fillLevelKey, fillLevelTask);

                string cleaningKey = mCleaningApiManager.GetType().FullName;
                var cleaningTask = mCleaningApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                .ContinueWith(task =>
                {
                    if (task.IsCompleted)
                        lock (results) { results.Add(cleaningKey, task.Result); }
                });
                res.Add(cleaningKey, cleaningTask);

                string disinfectionKey = mDisinfectionApiManager.GetType().FullName;
                var disinfectionTask = mDisinfectionApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                .ContinueWith(task =>
                {
                    if (task.IsCompleted)
                        lock (results) { results.Add(disinfectionKey, task.Result); }
                });
                res.Add(disinfectionKey, disinfectionTask);

                string maintenanceKey = mMaintenanceApiManager.GetType().FullName;
                var maintenanceTask = mMaintenanceApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                .ContinueWith(task =>
                {
                    if (task.IsCompleted)
                        lock (results) { results.Add(maintenanceKey, task.Result); }
                });
                res.Add(maintenanceKey, maintenanceTask);

            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Clears the tables on Db first and then the same tables on MergedDb. SiloLog rows are
        /// removed here too, even though Load requests no logs.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<SiloFeedDelivery>();
            writableDb.Db.Connection.DeleteAll<SiloFillLevel>();
            writableDb.Db.Connection.DeleteAll<SiloCleaning>();
            writableDb.Db.Connection.DeleteAll<SiloDisinfection>();
            writableDb.Db.Connection.DeleteAll<SiloMaintenance>();
            writableDb.Db.Connection.DeleteAll<SiloLog>();

            writableDb.MergedDb.Connection.DeleteAll<SiloFeedDelivery>();
            writableDb.MergedDb.Connection.DeleteAll<SiloFillLevel>();
            writableDb.MergedDb.Connection.DeleteAll<SiloCleaning>();
            writableDb.MergedDb.Connection.DeleteAll<SiloDisinfection>();
            writableDb.MergedDb.Connection.DeleteAll<SiloMaintenance>();
            writableDb.MergedDb.Connection.DeleteAll<SiloLog>();
        }

        #region Field
        private readonly SiloFeedDeliveryApiManager mFeedDeliveryApiManager;
        private readonly SiloFillLevelApiManager mFillLevelApiManager;
        private readonly SiloCleaningApiManager mCleaningApiManager;
        private readonly SiloDisinfectionApiManager mDisinfectionApiManager;
        private readonly SiloMaintenanceApiManager mMaintenanceApiManager;


        private readonly ApplicationSettings mAppSettings;

        #endregion
    }
}
