/*
 * Base for data loaders that keep ApplicationSettings and start one fetch per API manager for the
 * selected farm, collecting the successful results in a shared dictionary.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.DataLoader
{
    public abstract class BaseDataLoader : IDataLoader
    {
        protected readonly ApplicationSettings mAppSettings;

        protected BaseDataLoader(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
        }

        public abstract Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts);
        public abstract void Unload(DatabaseUnitOfWork writableDb);

        protected void AddLoadTask(Dictionary<string, Task> tasks, IFarmSyncApiManager apiManager, Dictionary<string, MilezoEventArgs> results, CancellationTokenSource cts)
        {
            // The key is the manager's runtime type name, so adding two managers of the same type
            // throws on tasks.Add.
            string sTaskKey = apiManager.GetType().FullName;
            // Only a fetch that ran to completion stores its result, under a lock because
            // continuations may run at the same time. The stored task is the continuation, which
            // completes even when the fetch faults or is cancelled.
            Task oLoadDataTask = apiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task =>
            {
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    lock (results)
                    {
                        results.Add(sTaskKey, task.Result);
                    }
                }
            });
            tasks.Add(sTaskKey, oLoadDataTask);
        }


    }
}
