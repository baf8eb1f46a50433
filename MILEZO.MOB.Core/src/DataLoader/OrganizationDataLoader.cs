/*
 * Fetches organization-level data through several API managers in parallel, records each outcome
 * in a shared results dictionary, and returns the pending tasks for the caller to await. Load
 * first starts the access-right, own-user, organization and farm requests. It then waits for the
 * organization and farm requests and, if both succeed, picks a farm automatically in its own
 * committed database unit. Only after that, and only for a selected organization, does it start
 * the permission, organization-user and farm-member requests, followed by the supplier request.
 * Unload deletes the matching tables from both databases inside the caller's unit of work.
 */
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Members;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings;
using MOB.Common;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.DataLoader
{
    public class OrganizationDataLoader : IDataLoader
    {
        private readonly AccessRightApiManager mAccessRightApiManager;
        private readonly OrganizationUserMeApiManager mOrgUserMeApiManager;
        private readonly OrganizationApiManager mOrgApiManager;
        private readonly OrganizationUserApiManager mOrgUserApiManager; 
        private readonly FarmMemberApiManager mFarmMemberApiManager;
        private readonly FarmApiManager mFarmApiManager;
        private readonly PermissionApiManager mPermissionApiManager;
        private readonly FMSupplierApiManager mFMSupplierApiManager;

        private readonly ApplicationSettings mAppSettings;
        private readonly IDatabaseService mDbService;
        private readonly IMilezoAppService mAppService;
        /// <summary>
        /// Reused across Load calls: each call clears and refills this same dictionary and returns
        /// it, so a caller still holding the previous return value sees it change.
        /// </summary>
        private Dictionary<string, Task> mExecutingTasks;

        public OrganizationDataLoader(AccessRightApiManager accessRightApiManager,
                                      OrganizationUserMeApiManager orgUserMeApiManager,
                                      OrganizationApiManager orgApiManager,
                                      OrganizationUserApiManager orgUserApiManager,
                                      FarmMemberApiManager farmMemberApiManager,
                                      FarmApiManager farmApiManager,
                                      PermissionApiManager permissionApiManager,
                                      FMSupplierApiManager fmSupplierApiManager,
                                      ApplicationSettings appSettings,
                                      IDatabaseService dbService,
                                      IMilezoAppService appService)
        {
            mAccessRightApiManager = accessRightApiManager;
            mOrgUserMeApiManager = orgUserMeApiManager;
            mOrgApiManager = orgApiManager;
            mOrgUserApiManager = orgUserApiManager;

            mFarmMemberApiManager = farmMemberApiManager;
            mFarmApiManager = farmApiManager;
            mPermissionApiManager = permissionApiManager;

            mFMSupplierApiManager = fmSupplierApiManager;

            mAppSettings = appSettings;
            mDbService = dbService;
            mAppService = appService;
            mExecutingTasks = new Dictionary<string, Task>();

            // Every manager is put into data-loading state as soon as the loader is built, before
            // any call to Load.
            mAccessRightApiManager.IsDataLoadingState = true;
            mOrgUserMeApiManager.IsDataLoadingState = true;
            mOrgApiManager.IsDataLoadingState = true;
            mOrgUserApiManager.IsDataLoadingState = true;
            mFarmMemberApiManager.IsDataLoadingState = true;
            mFarmApiManager.IsDataLoadingState = true;
            mPermissionApiManager.IsDataLoadingState = true;
            mFMSupplierApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// Each request's result is added to results under the full runtime type name of its
        /// manager. This happens inside a lock on results because the continuations run
        /// concurrently. Dictionary.Add throws on an existing key, so results must not already hold
        /// any of these keys. The returned tasks are the continuations, so awaiting one ensures its
        /// entry has been written.
        /// </summary>
        public async Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results,
                                                         bool isFirstTime,
                                                         System.Threading.CancellationTokenSource cts)
        {
            mExecutingTasks.Clear();

            var accessRightKey = mAccessRightApiManager.GetType().FullName;
            // A continuation is used instead of await, so this request keeps running while the
            // method starts the others.
            var accessRightTask = mAccessRightApiManager.GetUpdatedData(cts.Token)
                                .ContinueWith(task =>
                                {
                                    if (task.IsCompleted)
                                    {
                                        lock (results) { results.Add(accessRightKey, task.Result); }
                                    }
                                });
            mExecutingTasks.Add(accessRightKey, accessRightTask);

            var orgUserMeKey = mOrgUserMeApiManager.GetType().FullName;
            var orgUserMeTask = mOrgUserMeApiManager.GetUpdatedData(cts.Token).ContinueWith(task =>
            {
                if (task.IsCompleted)
                {
                    lock (results) { results.Add(orgUserMeKey, task.Result); }
                }
            });
            mExecutingTasks.Add(orgUserMeKey, orgUserMeTask);

            var orgKey = mOrgApiManager.GetType().FullName;
            // The raw request task is kept apart from its continuation because its result is
            // awaited below to decide on farm selection.
            var orgTask = mOrgApiManager.GetUpdatedData(cts.Token);
            var orgDataTask = orgTask.ContinueWith(task =>
            {
                if (task.IsCompleted)
                {
                    lock (results) { results.Add(orgKey, task.Result); }
                }
            });
            mExecutingTasks.Add(orgKey, orgDataTask);

            var farmKey = mFarmApiManager.GetType().FullName;
            // The farm request gets null as its first argument, unlike the organization-scoped
            // requests below, which pass the selected organization.
            var farmTask = mFarmApiManager.GetUpdatedData(null, cts.Token);
            var farmDataTask = farmTask.ContinueWith(task =>
            {
                if (task.IsCompleted)
                {
                    lock (results) { results.Add(farmKey, task.Result); }
                }
            });
            mExecutingTasks.Add(farmKey, farmDataTask);

            // Both awaits come after all four first requests have started, so the requests
            // overlap; everything below waits for the organization and farm results.
            var orgResult = await orgTask;
            var farmResult = await farmTask;
            // Farm selection runs only when both results report success; otherwise it is skipped
            // and the later requests still start.
            if (orgTask.IsCompleted && orgResult.IsSuccess
                && farmTask.IsCompleted && farmResult.IsSuccess)
            {
                // The selection uses its own writable unit, committed here, separate from any unit
                // the caller holds.
                using (var writableDb = mDbService.CreateWritable())
                {
                    // The selection runs before Commit, so it is saved only if it returns without
                    // throwing.
                    mAppService.SelectFarmAutomatically(writableDb);
                    writableDb.Commit();
                }
            }

            // The three organization-scoped requests start only when a selected organization is
            // set and is not the string form of the empty GUID. Otherwise they are left out of the
            // returned dictionary, so callers cannot rely on those keys being present.
            if (!string.IsNullOrEmpty(mAppSettings.SelectedOrganization))
            {
                var noneGuid = Guid.Empty;
                if (!noneGuid.ToString().Equals(mAppSettings.SelectedOrganization))
                {
                    var permissionMeKey = mPermissionApiManager.GetType().FullName;
                    var permissionMeTask = mPermissionApiManager.GetUpdatedData(mAppSettings.SelectedOrganization, cts.Token).ContinueWith(task =>
                    {
                        if (task.IsCompleted)
                        {
                            lock (results) { results.Add(permissionMeKey, task.Result); }
                        }
                    });
                    mExecutingTasks.Add(permissionMeKey, permissionMeTask);

                    var orgUserKey = mOrgUserApiManager.GetType().FullName;
                    var orgUserTask = mOrgUserApiManager.GetUpdatedData(mAppSettings.SelectedOrganization, cts.Token).ContinueWith(task =>
                    {
                        if (task.IsCompleted)
                        {
                            lock (results) { results.Add(orgUserKey, task.Result); }
                        }
                    });
                    mExecutingTasks.Add(orgUserKey, orgUserTask);

                    var farmMemberKey = mFarmMemberApiManager.GetType().FullName;
                    var farmMemberTask = mFarmMemberApiManager.GetUpdatedData(mAppSettings.SelectedOrganization, cts.Token).ContinueWith(task =>
                    {
                        if (task.IsCompleted)
                        {
                            lock (results) { results.Add(farmMemberKey, task.Result); }
                        }
                    });
                    mExecutingTasks.Add(farmMemberKey, farmMemberTask);
                }
            }

            // The supplier request starts in every case, after the organization-scoped block.
            var fmSupplierKey = mFMSupplierApiManager.GetType().FullName;
            var fmSupplierTask = mFMSupplierApiManager.GetUpdatedData(cts.Token).ContinueWith(task =>
            {
                if (task.IsCompleted)
                {
                    lock (results) { results.Add(fmSupplierKey, task.Result); }
                }
            });
            mExecutingTasks.Add(fmSupplierKey, fmSupplierTask);

            // Returned without awaiting these continuations; the caller decides when to wait.
            return mExecutingTasks;
        }

        /// <summary>
        /// Clears the selected farm before deleting the Farm rows. It then empties the organization
        /// tables in Db, and a smaller set that includes activity logs in MergedDb. Nothing is
        /// committed here; the caller's unit of work owns the commit.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            mAppService.ClearSelectedFarm(writableDb);

            writableDb.Db.Connection.DeleteAll<OrganizationUserMe>();
            writableDb.Db.Connection.DeleteAll<OrganizationUser>();
            writableDb.Db.Connection.DeleteAll<AccessRight>();
            writableDb.Db.Connection.DeleteAll<FMSupplier>();
            writableDb.Db.Connection.DeleteAll<PermissionMe>();
            writableDb.Db.Connection.DeleteAll<FarmMember>();
            writableDb.Db.Connection.DeleteAll<Organization>();
            writableDb.Db.Connection.DeleteAll<Farm>();

            writableDb.MergedDb.Connection.DeleteAll<MILEZO.MOB.Data.Logs.ActivityLog>();
            writableDb.MergedDb.Connection.DeleteAll<Organization>();
            writableDb.MergedDb.Connection.DeleteAll<Farm>();
            writableDb.MergedDb.Connection.DeleteAll<FMSupplier>();
        }
    }
}
