/*
 * Fetches updated farm data from several API managers in parallel and, on the first run, seeds the
 * local databases with bundled curve-profile demo data. Load starts one background fetch per
 * manager for the selected farm. A continuation on each fetch records a successful result in the
 * caller's results dictionary under the manager's type name. Load then returns the dictionary of
 * those continuation tasks without awaiting them. When isFirstTime is set, it reads localized demo
 * JSON and writes it synchronously into both the Db and MergedDb connections of one writable unit
 * of work, while Unload clears sync bookkeeping and farm tables from both connections in a unit of
 * work the caller supplies.
 */
using MILEZO.MOB.Api.Attachments;
using MILEZO.MOB.Api.CurveProfiles;
using MILEZO.MOB.Api.CurveProfiles.ClimateValues;
using MILEZO.MOB.Api.CurveProfiles.EggValues;
using MILEZO.MOB.Api.CurveProfiles.Feeds;
using MILEZO.MOB.Api.CurveProfiles.FeedValues;
using MILEZO.MOB.Api.CurveProfiles.LightValues;
using MILEZO.MOB.Api.CurveProfiles.Liveabilities;
using MILEZO.MOB.Api.CurveProfiles.WaterValues;
using MILEZO.MOB.Api.Locations;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.LightValues;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Helper;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.DataLoader
{
    /// <summary>
    /// One instance keeps a single task dictionary that every Load call clears and refills, so
    /// overlapping Load calls on the same instance would share and overwrite it.
    /// </summary>
    public class FarmDataLoader : IDataLoader
    {
        /// <summary>
        /// Used only by the first-run demo seed, where it creates the writable unit of work that
        /// all demo inserts go through.
        /// </summary>
        private readonly IDatabaseService mDbService;
        private readonly LocationApiManager mLocationApiManager;
        private readonly CurveProfileApiManager mCurveProfileApiManager;
        private readonly CurveFeedApiManager mCurveFeedApiManager;
        private readonly CurveFeedValueApiManager mCurveFeedValueApiManager;
        private readonly CurveWaterValueApiManager mCurveWaterValueApiManager;
        private readonly CurveClimateValueApiManager mCurveClimateValueApiManager;
        private readonly CurveEggValueApiManager mCurveEggValueApiManager;
        private readonly CurveLiveabilityApiManager mCurveLiveabilityApiManager;
        private readonly CurveLightValueApiManager mCurveLightValueApiManager;
        private readonly AttachmentApiManager mAttachmentApiManager;

        /// <summary>
        /// Supplies the bundled demo JSON, read per language only when Load is called with
        /// isFirstTime set.
        /// </summary>
        private readonly DemoDataManager mDemoDataManager;
        /// <summary>
        /// Read for SelectedFarm on every Load call; that value decides whether any fetch is
        /// started at all.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// Maps each manager's runtime type full name to the continuation task that stores its
        /// result; Load returns this same instance, so a caller still holding it will see it
        /// cleared by the next Load.
        /// </summary>
        private Dictionary<string, Task> mExecutingTasks;

        /// <summary>
        /// Only stores the dependencies, creates the empty task map and sets the loading flag
        /// below; no fetch starts until Load.
        /// </summary>
        public FarmDataLoader(
            IDatabaseService dbService,
            LocationApiManager locationApiManager,
            CurveProfileApiManager curveProfileApiManager,
            CurveFeedApiManager curveFeedApiManager,
            CurveFeedValueApiManager curveFeedValueApiManager,
            CurveWaterValueApiManager curveWaterValueApiManager,
            CurveClimateValueApiManager curveClimateValueApiManager,
            CurveEggValueApiManager curveEggValueApiManager,
            CurveLiveabilityApiManager curveLiveabilityApiManager,
            CurveLightValueApiManager curveLightValueApiManager,
            AttachmentApiManager attachmentApiManager,

            DemoDataManager demoDataManager,
            ApplicationSettings appSettings)
        {
            mDbService = dbService;
            mLocationApiManager = locationApiManager;
            mCurveProfileApiManager = curveProfileApiManager;
            mCurveFeedApiManager = curveFeedApiManager;
            mCurveFeedValueApiManager = curveFeedValueApiManager;
            mCurveWaterValueApiManager = curveWaterValueApiManager;
            mCurveClimateValueApiManager = curveClimateValueApiManager;
            mCurveEggValueApiManager = curveEggValueApiManager;
            mCurveLiveabilityApiManager = curveLiveabilityApiManager;
            mCurveLightValueApiManager = curveLightValueApiManager;
            mAttachmentApiManager = attachmentApiManager;

            mDemoDataManager = demoDataManager;
            mAppSettings = appSettings;
            mExecutingTasks = new Dictionary<string, Task>();

            // Puts these managers into data-loading state as soon as the loader is built; nothing
            // in this class turns the flag back off.
            mLocationApiManager.IsDataLoadingState = true;
            mCurveProfileApiManager.IsDataLoadingState = true;
            mCurveFeedApiManager.IsDataLoadingState = true;
            mCurveFeedValueApiManager.IsDataLoadingState = true;
            mCurveWaterValueApiManager.IsDataLoadingState = true;
            mCurveClimateValueApiManager.IsDataLoadingState = true;
            mCurveLightValueApiManager.IsDataLoadingState = true;
            mAttachmentApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// Returns an already completed Task whose value is the map of in-flight continuation
        /// tasks, so awaiting the return value does not wait for any fetch; callers wait on the
        /// map's entries and then read results. Only the demo seed, when requested, finishes before
        /// the method returns.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            // Drops the entries from the previous call so the same type-name keys can be added
            // again without Dictionary.Add throwing on a duplicate key.
            mExecutingTasks.Clear();

            var selectedFarm = mAppSettings.SelectedFarm;

            D.LogD("SelectedFarm: {0}", selectedFarm);
            // A missing, malformed or empty Guid skips every fetch and leaves the map empty;
            // TryParse returns false for null instead of throwing, so an unset selection takes the
            // same path.
            if (Guid.TryParse(selectedFarm, out Guid farmRegionCodeGuid) && farmRegionCodeGuid != Guid.Empty)
            {
                //LocationApiManager
                var locationKey = mLocationApiManager.GetType().FullName;
                // The same block repeats for each manager: the key is the manager's runtime type
                // full name, the fetch gets the selected farm and the shared cancellation token,
                // and a continuation publishes the result. ContinueWith is given no token or
                // options, so the continuation runs whether the fetch completed, failed or was
                // cancelled, and it finishes normally in the failed and cancelled cases, which
                // means a failed fetch's exception does not reach whoever awaits the map entry.
                var locationTask = mLocationApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        // Only a successful fetch adds an entry, so a missing key in results is
                        // how a caller tells that a manager failed or was cancelled. The lock is
                        // needed because continuations for different managers can run at once on
                        // pool threads and Dictionary is not thread-safe; if results already holds
                        // the key, Add throws and that continuation task faults instead.
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(locationKey, task.Result);
                    });
                // The stored task is the continuation, not the fetch itself, so awaiting it also
                // waits until results has been written.
                mExecutingTasks.Add(locationKey, locationTask);

                //CurveProfileApiManager
                var curveProfileKey = mCurveProfileApiManager.GetType().FullName;
                var curveProfileTask = mCurveProfileApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveProfileKey, task.Result);
                    });
                mExecutingTasks.Add(curveProfileKey, curveProfileTask);

                //CurveFeedApiManager
                var curveFeedKey = mCurveFeedApiManager.GetType().FullName;
                var curveFeedTask = mCurveFeedApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveFeedKey, task.Result);
                    });
                mExecutingTasks.Add(curveFeedKey, curveFeedTask);

                //CurveFeedValueApiManager
                var curveFeedValueKey = mCurveFeedValueApiManager.GetType().FullName;
                var curveFeedValueTask = mCurveFeedValueApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveFeedValueKey, task.Result);
                    });
                mExecutingTasks.Add(curveFeedValueKey, curveFeedValueTask);

                //CurveWaterValueApiManager
                var curveWaterValueKey = mCurveWaterValueApiManager.GetType().FullName;
                var curveWaterValueTask = mCurveWaterValueApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveWaterValueKey, task.Result);
                    });
                mExecutingTasks.Add(curveWaterValueKey, curveWaterValueTask);

                //CurveClimateValueApiManager
                var curveClimateValueKey = mCurveClimateValueApiManager.GetType().FullName;
                var curveClimateValueTask = mCurveClimateValueApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveClimateValueKey, task.Result);
                    });
                mExecutingTasks.Add(curveClimateValueKey, curveClimateValueTask);

                //CurveEggValueApiManager
                var curveEggValueKey = mCurveEggValueApiManager.GetType().FullName;
                var curveEggValueTask = mCurveEggValueApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveEggValueKey, task.Result);
                    });
                mExecutingTasks.Add(curveEggValueKey, curveEggValueTask);

                //CurveLiveabilityApiManager
                var curveLiveabilityKey = mCurveLiveabilityApiManager.GetType().FullName;
                var curveLiveabilityTask = mCurveLiveabilityApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveLiveabilityKey, task.Result);
                    });
                mExecutingTasks.Add(curveLiveabilityKey, curveLiveabilityTask);

                //CurveLightValueApiManager
                var curveLightValueKey = mCurveLightValueApiManager.GetType().FullName;
                var curveLightValueTask = mCurveLightValueApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(curveLightValueKey, task.Result);
                    });
                mExecutingTasks.Add(curveLightValueKey, curveLightValueTask);

                //AttachmentApiManager
                var attachmentKey = mAttachmentApiManager.GetType().FullName;
                var attachmentTask = mAttachmentApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                            lock (results)
                                results.Add(attachmentKey, task.Result);
                    });
                mExecutingTasks.Add(attachmentKey, attachmentTask);
            }

            // Demo seeding runs on the calling thread after all fetches above have been started,
            // so it overlaps with them rather than preceding them.
            if (isFirstTime)
            {
                // The current UI language's two-letter code selects the localized variant of each
                // demo JSON file read below.
                var isoCode = LocaleHelper.CurrentTwoLetterISOLanguageName;
                // Each read yields a sequence of API response records; the matching insert helper
                // below skips its table entirely when its sequence is null.
                var curveProfileData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveProfileResponseData>>(DemoDataJson.DEMO_CURVEPROFILE, isoCode);
                var curveFeedData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveFeedResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_FEED, isoCode);
                var curveFeedValueData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveFeedValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_FEEDVALUE, isoCode);
                var curveWaterValueData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveWaterValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_WATERVALUE, isoCode);
                var curveClimateValueData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveClimateValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_CLIMATEVALUE, isoCode);
                var curveEggValueData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveEggValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_EGGVALUE, isoCode);
                var curveLiveabilityData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveLiveabilityResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_LIVEABILITY, isoCode);

                // All seven demo tables are written through this one unit of work and committed
                // together by the single Commit below; an exception in any insert leaves the using
                // block before Commit is reached.
                using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable(true))
                {
                    InsertCurveProfiles(writableDb, curveProfileData);
                    InsertCurveFeeds(writableDb, curveFeedData);
                    InsertCurveFeedValues(writableDb, curveFeedValueData);
                    InsertCurveWaterValues(writableDb, curveWaterValueData);
                    InsertCurveClimateValues(writableDb, curveClimateValueData);
                    InsertCurveEggValues(writableDb, curveEggValueData);
                    InsertCurveLiveability(writableDb, curveLiveabilityData);
                    writableDb.Commit();
                }
            }

            // Hands the shared map to the caller wrapped in a completed task; the entries may
            // still be running at this point.
            return Task.FromResult<Dictionary<string, Task>>(mExecutingTasks);
        }

        /// <summary>
        /// Neither commits nor disposes; the caller owns writableDb and decides when the deletions
        /// take effect.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // Sync bookkeeping and last-update markers are cleared on the Db connection only,
            // which is also the only connection the insert helpers write markers to.
            writableDb.Db.Connection.DeleteAll<MasterChangeInfo>();
            writableDb.Db.Connection.DeleteAll<DetailChangeInfo>();
            writableDb.Db.Connection.DeleteAll<LastUpdateTimestamp>();

            // Farm tables are emptied first on Db and then on MergedDb, so both connections start
            // empty for the next load.
            writableDb.Db.Connection.DeleteAll<Location>();
            writableDb.Db.Connection.DeleteAll<CurveProfile>();
            writableDb.Db.Connection.DeleteAll<CurveFeed>();
            writableDb.Db.Connection.DeleteAll<CurveFeedValue>();
            writableDb.Db.Connection.DeleteAll<CurveWaterValue>();
            writableDb.Db.Connection.DeleteAll<CurveClimateValue>();
            writableDb.Db.Connection.DeleteAll<Attachment>();

            writableDb.MergedDb.Connection.DeleteAll<Location>();
            writableDb.MergedDb.Connection.DeleteAll<CurveProfile>();
            writableDb.MergedDb.Connection.DeleteAll<CurveFeed>();
            writableDb.MergedDb.Connection.DeleteAll<CurveFeedValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveWaterValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveClimateValue>();
            writableDb.MergedDb.Connection.DeleteAll<Attachment>();
        }

        /// <summary>
        /// Converts the demo curve-profile records to models, writes the same list to both
        /// connections, then stores a last-update marker taken from the newest CreatedTime. The
        /// other Insert helpers repeat this pattern for their own table and resource path.
        /// </summary>
        private void InsertCurveProfiles(DatabaseUnitOfWork writableDb, IEnumerable<CurveProfileResponseData> responseData)
        {
            // A null sequence leaves both the table and its marker untouched.
            if (responseData != null)
            {
                // ToList materializes the converted models once, so the deletes, both inserts and
                // the maximum all see the same objects instead of re-running ToModel on each
                // enumeration.
                var itemsToCreate = responseData.Select(x => x.ToModel()).ToList();

                // Both connections receive the delete before either insert, each with the same
                // list, so Db and MergedDb are written identically.
                writableDb.Db.Connection.DeleteAll<CurveProfile>(itemsToCreate);
                writableDb.MergedDb.Connection.DeleteAll<CurveProfile>(itemsToCreate);
                // The list is cast to the non-generic IEnumerable so the call binds to the
                // InsertAll overload taking that type, with true passed as the second argument on
                // both connections.
                writableDb.Db.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);
                writableDb.MergedDb.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);

                // Max over nullable values skips nulls and returns null for an empty list or when
                // every CreatedTime is null, and the marker then falls back to 0. Example:
                // CreatedTime values 100, null and 250 give 250.
                long? outputMaxCreatedTime = itemsToCreate.Max(x => x.CreatedTime);
                // The name is built from a fixed Guid.Empty scope and the resource path, so it
                // does not depend on the selected farm.
                var lastUpdate = new LastUpdateTimestamp()
                {
                    Name = LastUpdateTimeHelper.GetName(Guid.Empty.ToString(), "curveprofiles"),
                    LastUpdateTicks = (outputMaxCreatedTime != null ? (long)outputMaxCreatedTime : 0)
                };
                // The marker is written to Db only; MergedDb receives the rows but no marker.
                writableDb.Db.Connection.InsertOrReplace(lastUpdate);
            }
        }

        /// <summary>
        /// Same steps as InsertCurveProfiles for curve feeds, with a nullable CreatedTime and the
        /// feeds resource path.
        /// </summary>
        private void InsertCurveFeeds(DatabaseUnitOfWork writableDb, IEnumerable<CurveFeedResponseData> responseData)
        {
            if (responseData != null)
            {
                var itemsToCreate = responseData.Select(x => x.ToModel()).ToList();

                writableDb.Db.Connection.DeleteAll<CurveFeed>(itemsToCreate);
                writableDb.MergedDb.Connection.DeleteAll<CurveFeed>(itemsToCreate);
                writableDb.Db.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);
                writableDb.MergedDb.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);

                // Example: feeds created at 40 and 90 store 90; no feeds, or only null times,
                // store 0.
                long? outputMaxCreatedTime = itemsToCreate.Max(x => x.CreatedTime);
                var lastUpdate = new LastUpdateTimestamp()
                {
                    Name = LastUpdateTimeHelper.GetName(Guid.Empty.ToString(), "curveprofiles/feeds"),
                    LastUpdateTicks = (outputMaxCreatedTime != null ? (long)outputMaxCreatedTime : 0)
                };
                writableDb.Db.Connection.InsertOrReplace(lastUpdate);
            }
        }

        /// <summary>
        /// Same steps for feed values, but CreatedTime is not nullable here, so the maximum is
        /// stored directly with no fallback.
        /// </summary>
        private void InsertCurveFeedValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveFeedValueResponseData> responseData)
        {
            if (responseData != null)
            {
                var itemsToCreate = responseData.Select(x => x.ToModel()).ToList();

                writableDb.Db.Connection.DeleteAll<CurveFeedValue>(itemsToCreate);
                writableDb.MergedDb.Connection.DeleteAll<CurveFeedValue>(itemsToCreate);
                writableDb.Db.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);
                writableDb.MergedDb.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);

                // Enumerable.Max over non-nullable values throws InvalidOperationException for an
                // empty list, so an empty non-null demo sequence ends the seed before Commit; with
                // values 5, 12 and 7 the marker gets 12.
                long outputMaxCreatedTime = itemsToCreate.Max(x => x.CreatedTime);
                var lastUpdate = new LastUpdateTimestamp()
                {
                    Name = LastUpdateTimeHelper.GetName(Guid.Empty.ToString(), "curveprofiles/feedvalues"),
                    LastUpdateTicks = outputMaxCreatedTime
                };
                writableDb.Db.Connection.InsertOrReplace(lastUpdate);
            }
        }

        /// <summary>
        /// Water values follow the feed-value steps, including the non-nullable maximum and its
        /// behavior on an empty list.
        /// </summary>
        private void InsertCurveWaterValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveWaterValueResponseData> responseData)
        {
            if (responseData != null)
            {
                var itemsToCreate = responseData.Select(x => x.ToModel()).ToList();

                writableDb.Db.Connection.DeleteAll<CurveWaterValue>(itemsToCreate);
                writableDb.MergedDb.Connection.DeleteAll<CurveWaterValue>(itemsToCreate);
                writableDb.Db.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);
                writableDb.MergedDb.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);

                long outputMaxCreatedTime = itemsToCreate.Max(x => x.CreatedTime);
                var lastUpdate = new LastUpdateTimestamp()
                {
                    Name = LastUpdateTimeHelper.GetName(Guid.Empty.ToString(), "curveprofiles/watervalues"),
                    LastUpdateTicks = outputMaxCreatedTime
                };
                writableDb.Db.Connection.InsertOrReplace(lastUpdate);
            }
        }

        /// <summary>
        /// Climate values follow the same non-nullable pattern under their own resource path.
        /// </summary>
        private void InsertCurveClimateValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveClimateValueResponseData> responseData)
        {
            if (responseData != null)
            {
                var itemsToCreate = responseData.Select(x => x.ToModel()).ToList();

                writableDb.Db.Connection.DeleteAll<CurveClimateValue>(itemsToCreate);
                writableDb.MergedDb.Connection.DeleteAll<CurveClimateValue>(itemsToCreate);
                writableDb.Db.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);
                writableDb.MergedDb.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);

                long outputMaxCreatedTime = itemsToCreate.Max(x => x.CreatedTime);
                var lastUpdate = new LastUpdateTimestamp()
                {
                    Name = LastUpdateTimeHelper.GetName(Guid.Empty.ToString(), "curveprofiles/climatevalues"),
                    LastUpdateTicks = outputMaxCreatedTime
                };
                writableDb.Db.Connection.InsertOrReplace(lastUpdate);
            }
        }

        /// <summary>
        /// Egg values use a nullable CreatedTime, so, as with curve profiles, an empty list or
        /// all-null times give a marker of 0.
        /// </summary>
        private void InsertCurveEggValues(DatabaseUnitOfWork writableDb, IEnumerable<CurveEggValueResponseData> responseData)
        {
            if (responseData != null)
            {
                var itemsToCreate = responseData.Select(x => x.ToModel()).ToList();

                writableDb.Db.Connection.DeleteAll<CurveEggValue>(itemsToCreate);
                writableDb.MergedDb.Connection.DeleteAll<CurveEggValue>(itemsToCreate);
                writableDb.Db.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);
                writableDb.MergedDb.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);

                long? outputMaxCreatedTime = itemsToCreate.Max(x => x.CreatedTime);
                var lastUpdate = new LastUpdateTimestamp()
                {
                    Name = LastUpdateTimeHelper.GetName(Guid.Empty.ToString(), "curveprofiles/eggvalues"),
                    LastUpdateTicks = (outputMaxCreatedTime != null ? (long)outputMaxCreatedTime : 0)
                };
                writableDb.Db.Connection.InsertOrReplace(lastUpdate);
            }
        }

        /// <summary>
        /// Liveability records follow the nullable pattern; this is the last table Load seeds
        /// before the single Commit.
        /// </summary>
        private void InsertCurveLiveability(DatabaseUnitOfWork writableDb, IEnumerable<CurveLiveabilityResponseData> responseData)
        {
            if (responseData != null)
            {
                var itemsToCreate = responseData.Select(x => x.ToModel()).ToList();

                writableDb.Db.Connection.DeleteAll<CurveLiveability>(itemsToCreate);
                writableDb.MergedDb.Connection.DeleteAll<CurveLiveability>(itemsToCreate);
                writableDb.Db.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);
                writableDb.MergedDb.Connection.InsertAll((System.Collections.IEnumerable)itemsToCreate, true);

                // The null check covers both an empty list and all-null times; otherwise the
                // largest tick value is cast and stored.
                long? outputMaxCreatedTime = itemsToCreate.Max(x => x.CreatedTime);
                var lastUpdate = new LastUpdateTimestamp()
                {
                    Name = LastUpdateTimeHelper.GetName(Guid.Empty.ToString(), "curveprofiles/liveabilities"),
                    LastUpdateTicks = (outputMaxCreatedTime != null ? (long)outputMaxCreatedTime : 0)
                };
                // As with the other helpers, only Db receives the marker.
                writableDb.Db.Connection.InsertOrReplace(lastUpdate);
            }
        }
    }
}
