/*
 * Fetches the server version through ServerVersionApiManager and writes the outcome into a shared
 * results dictionary, keyed by the manager's full type name. Load starts the request and returns
 * at once a map from that key to the pending continuation task, so the caller has to await it.
 * Unload does nothing.
 */
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Versions.ServerVersions;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.DataLoader
{
    public class MainDataLoader : IDataLoader
    {
        private readonly ServerVersionApiManager mServerVersionApiManager;

        public MainDataLoader(ServerVersionApiManager serverVersionApiManager)
        {
            this.mServerVersionApiManager = serverVersionApiManager;
            // The manager is switched into its data-loading state when the loader is built, before
            // any Load call.
            this.mServerVersionApiManager.IsDataLoadingState = true;
        }

        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            Dictionary<string, Task> dictionary = new Dictionary<string, Task>();

            string serverVersionKey = mServerVersionApiManager.GetType().FullName;
            // The continuation is the task handed back to the caller, so awaiting it waits until
            // the result has been recorded, not just until the request finishes.
            Task serverVersionTask = mServerVersionApiManager.Get(cts.Token).ContinueWith(task =>
            {
                if (task.IsCompleted)
                {
                    // The lock guards the results dictionary, which the caller may share with
                    // other loaders whose continuations add to it at the same time. A duplicate
                    // key makes Add throw.
                    lock (results) { results.Add(serverVersionKey, task.Result); }
                }
            });
            dictionary.Add(serverVersionKey, serverVersionTask);

            return Task.FromResult(dictionary);
        }

        public void Unload(DatabaseUnitOfWork writableDb)
        {

        }
    }

}
