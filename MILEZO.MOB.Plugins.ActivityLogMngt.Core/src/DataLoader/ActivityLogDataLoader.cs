/*
 * Fetches the selected farm's visits, alarms, hardware issues and power failures from their API
 * managers, and clears the same data locally. Load starts one request per manager, but only for a
 * non-demo farm whose id is a non-empty Guid and only when the user may read farm activity. Each
 * request's continuation adds its result to the caller's shared results dictionary under the
 * manager's full type name, and the same key maps to that continuation in the returned dictionary.
 * Unload empties the five activity and log tables in both the main and the merged database.
 */
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.DataLoader
{
    public class ActivityLogDataLoader : IDataLoader
    {


        private readonly FarmVisitApiManager mVisitApiManager;
        private readonly FarmAlarmApiManager mAlarmApiManager;
        private readonly FarmHardwareIssueApiManager mHardwareIssueApiManager;
        private readonly FarmPowerFailureApiManager mPowerFailureApiManager;


        private readonly ApplicationSettings mAppSettings;

        public ActivityLogDataLoader(FarmVisitApiManager visitApiManager,
                                     FarmAlarmApiManager alarmApiManager,
                                     FarmHardwareIssueApiManager hardwareIssueApiManager,
                                     FarmPowerFailureApiManager powerFailureApiManager,
                                     ApplicationSettings appSettings)
        {
            mVisitApiManager = visitApiManager;
            mAlarmApiManager = alarmApiManager;
            mHardwareIssueApiManager = hardwareIssueApiManager;
            mPowerFailureApiManager = powerFailureApiManager;
            mAppSettings = appSettings;

            // Every manager is switched into data-loading state once, at construction, before any
            // Load call uses it.
            mVisitApiManager.IsDataLoadingState = true;
            mAlarmApiManager.IsDataLoadingState = true;
            mHardwareIssueApiManager.IsDataLoadingState = true;
            mPowerFailureApiManager.IsDataLoadingState = true;
            
        }

        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime,
            CancellationTokenSource cts)
        {
            // Stays empty, and is returned as such, when the farm check or the permission check
            // fails.
            Dictionary<string, Task> dataLoadTasks = new Dictionary<string, Task>();
            Guid guid;
            // Demo mode, an unparsable SelectedFarm or the empty Guid all skip loading. For
            // example, a farm id that parses to Guid.Empty yields no tasks.
            if (!mAppSettings.IsDemo && Guid.TryParse(mAppSettings.SelectedFarm, out guid) && guid != Guid.Empty)
            {
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_FARM_ACTIVITY))
                {
                    // The manager's full type name is the key in both dictionaries, so the caller
                    // can pair each task with its result. results.Add throws if that key is
                    // already present, so results must not hold it before Load runs.
                    var visitKey = mVisitApiManager.GetType().FullName;
                    // The request and its continuation start here. Load does not await them; the
                    // returned dictionary holds the continuations, which finish only after the
                    // result has been stored.
                    var visitTask = mVisitApiManager
                        .GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                        .ContinueWith(task =>
                        {
                            if (task.IsCompleted)
                            {
                                // Continuations may run concurrently, so writes to the shared
                                // Dictionary are serialised with a lock.
                                lock (results) { results.Add(visitKey, task.Result); }
                            }
                        });
                    dataLoadTasks.Add(visitKey, visitTask);

                    // Alarms follow the same pattern as visits, with their own key.
                    var alarmKey = mAlarmApiManager.GetType().FullName;
                    var alarmTask = mAlarmApiManager
                        .GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                        .ContinueWith(task =>
                        {
                            if (task.IsCompleted)
                            {
                                lock (results) { results.Add(alarmKey, task.Result); }
                            }
                        });
                    dataLoadTasks.Add(alarmKey, alarmTask);

                    var hardwareIssueKey = mHardwareIssueApiManager.GetType().FullName;
                    var hardwareIssueTask = mHardwareIssueApiManager
                        .GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                        .ContinueWith(task =>
                        {
                            if (task.IsCompleted)
                            {
                                lock (results) { results.Add(hardwareIssueKey, task.Result); }
                            }
                        });
                    dataLoadTasks.Add(hardwareIssueKey, hardwareIssueTask);

                    var powerFailureKey = mPowerFailureApiManager.GetType().FullName;
                    var powerFailureTask = mPowerFailureApiManager
                        .GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                        .ContinueWith(task =>
                        {
                            if (task.IsCompleted)
                            {
                                lock (results) { results.Add(powerFailureKey, task.Result); }
                            }
                        });
                    dataLoadTasks.Add(powerFailureKey, powerFailureTask);
                }
            }

            // The dictionary is wrapped in an already-completed task, so the caller waits on the
            // individual entries to learn when data has arrived.
            return Task.FromResult(dataLoadTasks);
        }
        /// <summary>
        /// Clears every row of each table, not only the selected farm's rows, in both the main and
        /// the merged database. These are the same five tables that ActivityLogDatabase creates.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<Data.Farms.Logs.FarmFullLog>();
            writableDb.Db.Connection.DeleteAll<FarmVisit>();
            writableDb.Db.Connection.DeleteAll<FarmAlarm>();
            writableDb.Db.Connection.DeleteAll<FarmHardwareIssue>();
            writableDb.Db.Connection.DeleteAll<FarmPowerFailure>();
            writableDb.MergedDb.Connection.DeleteAll<Data.Farms.Logs.FarmFullLog>();
            writableDb.MergedDb.Connection.DeleteAll<FarmVisit>();
            writableDb.MergedDb.Connection.DeleteAll<FarmAlarm>();
            writableDb.MergedDb.Connection.DeleteAll<FarmHardwareIssue>();
            writableDb.MergedDb.Connection.DeleteAll<FarmPowerFailure>();

        }
    }
}
