/*
 * Demo counterpart of ActivityLogDataLoader. Load starts no requests and returns an empty,
 * already-completed task dictionary. Unload delegates to the live loader, so demo sessions clear
 * the same activity and log tables in both databases.
 */
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.DataLoader
{
    public class ActivityLogMngtDemoDataLoader : IDemoDataLoader
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly DemoDataManager mDemoDataManager;
        private readonly ActivityLogDataLoader mActivityLogDataLoader;

        public ActivityLogMngtDemoDataLoader(IDatabaseService dbService,
            ApplicationSettings appSettings,
            DemoDataManager demoDataManager,
            ActivityLogDataLoader activityLogDataLoader)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mDemoDataManager = demoDataManager;
            mActivityLogDataLoader = activityLogDataLoader;
        }

        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime,
            CancellationTokenSource cts)
        {
            // Nothing is fetched or added to results, so the caller receives no tasks to wait on.
            return Task.FromResult(new Dictionary<string, Task>());
        }

        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // Reuses the injected live loader's table deletions rather than repeating them.
            mActivityLogDataLoader.Unload(writableDb);
        }
    }
}
