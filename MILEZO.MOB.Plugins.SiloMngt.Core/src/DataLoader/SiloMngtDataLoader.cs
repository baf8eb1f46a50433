/*
 * Fetches updated silos and silo locations for the selected farm and clears them on unload. It
 * follows the same scheme as the activity loader. Load starts one request per manager and returns
 * the pending tasks keyed by each manager's runtime type name. Each continuation adds its result
 * to the shared results dictionary under the same key. Unload empties the silo and location tables
 * in both databases.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.SiloLocations;

using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.DataLoader
{
    public class SiloMngtDataLoader : IDataLoader
    {
        public SiloMngtDataLoader(
            SiloApiManager siloApiManager,
            SiloLocationApiManager siloLocationApiManager,
            ApplicationSettings appSettings)
        {
            mSiloApiManager = siloApiManager;
            mSiloLocationApiManager = siloLocationApiManager;
            mAppSettings = appSettings;

            // Both managers are flagged as loading at construction, before any Load call, and this
            // class never resets the flag.
            mSiloApiManager.IsDataLoadingState = true;
            mSiloLocationApiManager.IsDataLoadingState = true;
        }

        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var res = new Dictionary<string, Task>();

            // An unset or unparsable farm, or Guid.Empty, yields an empty dictionary and no
            // requests. The returned task is already complete either way.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out Guid farmKey) && farmKey != Guid.Empty)
            {
                string siloKey = mSiloApiManager.GetType().FullName;
                var siloTask = mSiloApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                .ContinueWith(task =>
                {
                    // The lock serializes Adds from continuations on other threads and from other
                    // loaders that share results. A key that is already present makes Add throw.
                    if (task.IsCompleted)
                        lock (results) { results.Add(siloKey, task.Result); }
                });
                res.Add(siloKey, siloTask);

                string siloLocationKey = mSiloLocationApiManager.GetType().FullName;
                var siloLocationTask = mSiloLocationApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                .ContinueWith(task =>
                {
                    if (task.IsCompleted)
                        lock (results) { results.Add(siloLocationKey, task.Result); }
                });
                res.Add(siloLocationKey, siloLocationTask);
            }
            return Task.FromResult(res);
        }

        public void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<Silo>();
            writableDb.Db.Connection.DeleteAll<SiloLocation>();

            writableDb.MergedDb.Connection.DeleteAll<Silo>();
            writableDb.MergedDb.Connection.DeleteAll<SiloLocation>();
        }

        #region Field
        private readonly SiloApiManager mSiloApiManager;
        private readonly SiloLocationApiManager mSiloLocationApiManager;


        private readonly ApplicationSettings mAppSettings;

        #endregion
    }
}
