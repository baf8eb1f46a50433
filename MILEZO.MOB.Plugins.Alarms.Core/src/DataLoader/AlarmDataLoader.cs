using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using Task = System.Threading.Tasks.Task;
using MILEZO.Shared.Core;
using System;
using static MILEZO.MOB.Data.Alarms.AlarmInfoApiManager;

namespace MILEZO.MOB.Plugins.Alarms.Core.DataLoader
{
    /// <summary>
    /// Loads the selected farm's alarms from the server into the local database during data
    /// loading.
    /// </summary>
    public class AlarmDataLoader : IDataLoader
    {
        private readonly AlarmInfoApiManager mAlarmInfoApiManager;
        private readonly ApplicationSettings mAppSettings;

        public AlarmDataLoader(AlarmInfoApiManager alarmInfoApiManager, ApplicationSettings appSettings)
        {
            mAlarmInfoApiManager = alarmInfoApiManager;
            mAppSettings = appSettings;
        }

        /// <summary>
        /// Load alarm data into database
        /// </summary>
        /// <param name="results">Result objects of all execution</param>
        /// <param name="isFirstTime">signal "is fetching for first time"</param>
        /// <param name="cts">cancellationTokenSource</param>
        /// <returns></returns>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, 
            bool isFirstTime, CancellationTokenSource cts)
        {
	        Dictionary<string, Task> tasks = new Dictionary<string, Task>();

	        // Skips loading when the selected farm is not a GUID or is the empty GUID, returning
	        // an empty task map.
	        if (Guid.TryParse(mAppSettings.SelectedFarm, out Guid guid) &&  guid != Guid.Empty)
	        {
		        // load alarm objects from server
		        string alarmInfoKey = mAlarmInfoApiManager.GetType().FullName;
		        // Results are keyed by the API manager's full type name; a second load into the
		        // same dictionary would throw on Add.
		        var loadAlarmInfoTask = mAlarmInfoApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).
			        ContinueWith(task =>
			        {
				        // Only a task that ran to completion has a Result; faulted and cancelled
				        // tasks add no entry.
				        if (task.Status == TaskStatus.RanToCompletion)
				        {
					        lock (results) { results.Add(alarmInfoKey, task.Result); }
				        }
			        });

		        tasks.Add(alarmInfoKey, loadAlarmInfoTask);
	        }

	        return Task.FromResult(tasks);
        }

        /// <summary>
        /// Clears alarms from both the normal and the merged database, matching the two tables
        /// created at startup.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<AlarmInfo>();
            writableDb.MergedDb.Connection.DeleteAll<AlarmInfo>();
        }
    }
}
