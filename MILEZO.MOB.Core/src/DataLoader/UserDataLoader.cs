/*
 * Loads the current user's own record through the user API manager, stores it as the current user,
 * and returns the pending task for the caller to await; Unload reverses this.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Users;
using MOB.Common.DB;

namespace MILEZO.MOB.Core.DataLoader
{
    public class UserDataLoader : IDataLoader
    {
        private readonly IDatabaseService mDbService;
        private readonly UserApiManager mUserApiManager;
        private readonly MILEZOUserManager mUserManager;

        private Dictionary<string, Task> mExecutingTasks;

        public UserDataLoader(IDatabaseService dbService, UserApiManager userApiManager, MILEZOUserManager userManager)
        {
            mDbService = dbService;
            mUserApiManager = userApiManager;
            mUserManager = userManager;
            mExecutingTasks = new Dictionary<string, Task>();
        }

        /// <summary>
        /// Not async: it starts the request and at once returns the task dictionary wrapped in a
        /// completed task. The result is added under the manager's full type name inside a lock on
        /// results, and Add throws if that key is already present.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results,
                                                   bool isFirstTime,
                                                   System.Threading.CancellationTokenSource cts)
        {
            mExecutingTasks.Clear();
            var userMeKey = mUserApiManager.GetType().FullName;
            var userMeTask = mUserApiManager.GetMe(cts.Token).ContinueWith(task =>
            {
                if (task.IsCompleted)
                {
                    lock (results) { results.Add(userMeKey, task.Result); }
                    // Only a successful response changes the current user, using the returned Id
                    // in its own writable unit that is committed here.
                    if (task.Result.IsSuccess)
                    {
                        using (var writableDb = mDbService.CreateWritable())
                        {
                            mUserManager.SetCurrentUser(writableDb, task.Result.Data.Id.ToString());
                            writableDb.Commit();
                        }
                    }
                }
            });
            mExecutingTasks.Add(userMeKey, userMeTask);

            return Task.FromResult(mExecutingTasks);
        }

        /// <summary>
        /// Resets the current user to the empty GUID string before deleting User rows from both Db
        /// and MergedDb; committing is left to the caller.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            mUserManager.SetCurrentUser(writableDb, Guid.Empty.ToString());
            writableDb.Db.Connection.DeleteAll<User>();
            writableDb.MergedDb.Connection.DeleteAll<User>();
        }
    }
}
