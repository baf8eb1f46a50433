/*
 * Seeds the global curve-profile tables from bundled demo JSON for the current UI language and can
 * clear them again. Load schedules the work only on a first-time load and reports it under one key
 * in both the caller's results dictionary and the returned task map. LoadGlobalCurveProfile reads
 * seven data sets and passes them in a fixed order to the Insert helpers, which share one
 * transactional writable unit. Each helper mirrors its rows into both the Db and the MergedDb
 * connections and records a last-update timestamp in Db. Unload removes five of the curve tables
 * from both connections.
 */
using MILEZO.MOB.Api.CurveProfiles;
using MILEZO.MOB.Api.CurveProfiles.ClimateValues;
using MILEZO.MOB.Api.CurveProfiles.EggValues;
using MILEZO.MOB.Api.CurveProfiles.Feeds;
using MILEZO.MOB.Api.CurveProfiles.FeedValues;
using MILEZO.MOB.Api.CurveProfiles.Liveabilities;
using MILEZO.MOB.Api.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.CurveProfiles.ClimateValues;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data.CurveProfiles.Feeds;
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Helper;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.DataLoader
{
    public class GlobalDataLoader : IDataLoader
    {

        /// <summary>
        /// Opens the writable unit that all seven Insert helpers share for one load.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Source of the localized demo JSON that LoadGlobalCurveProfile deserializes.
        /// </summary>
        private readonly DemoDataManager mDemoDataManager;
        /// <summary>
        /// Reused by every Load call: it is cleared and refilled, and this same instance is
        /// returned, so a caller still holding an earlier result will see it emptied by the next
        /// Load.
        /// </summary>
        private Dictionary<string, Task> mExecutingTasks;

        public GlobalDataLoader(IDatabaseService dbService,
                                AttachmentApiManager attachmentApiManager,
                                DemoDataManager demoDataManager)
        {
            this.mDbService = dbService;
            this.mDemoDataManager = demoDataManager;
            this.mExecutingTasks = new Dictionary<string, Task>();
        }

        /// <summary>
        /// Returns an already-completed task whose dictionary holds the scheduled work; the work
        /// itself may still be running. When isFirstTime is false the dictionary is empty and
        /// nothing is loaded.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            string globalCurveValueKey;

            this.mExecutingTasks.Clear();

            if (isFirstTime)
            {
                // The same key names the entry in results and the entry in the task map, so the
                // two can be matched.
                globalCurveValueKey = "Global_Curve_Profile";
                var globalCurveProfileTask = this.LoadGlobalCurveProfile(cts.Token)
                                                 .ContinueWith(task =>
                                                 {
                                                     // The lock guards the caller's results dictionary,
                                                     // which can be written from continuation threads;
                                                     // Add throws if results already holds this key.
                                                     if (task.IsCompleted)
                                                     {
                                                         lock (results) { results.Add(globalCurveValueKey, task.Result); }
                                                     }
                                                 });
                // The stored task is the continuation, so awaiting it also waits until the result
                // has been added to results.
                mExecutingTasks.Add(globalCurveValueKey, globalCurveProfileTask);
            }

            return Task.FromResult(mExecutingTasks);
        }

        /// <summary>
        /// Removes every row of the five listed curve types from both connections, keeping Db and
        /// MergedDb alike.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<CurveProfile>();
            writableDb.Db.Connection.DeleteAll<CurveFeed>();
            writableDb.Db.Connection.DeleteAll<CurveFeedValue>();
            writableDb.Db.Connection.DeleteAll<CurveWaterValue>();
            writableDb.Db.Connection.DeleteAll<CurveClimateValue>();

            writableDb.MergedDb.Connection.DeleteAll<CurveProfile>();
            writableDb.MergedDb.Connection.DeleteAll<CurveFeed>();
            writableDb.MergedDb.Connection.DeleteAll<CurveFeedValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveWaterValue>();
            writableDb.MergedDb.Connection.DeleteAll<CurveClimateValue>();
        }

        /// <summary>
        /// Skips a null data set entirely, so neither the rows nor the timestamp are touched. For
        /// any other input, DeleteAll is given the converted models on both connections before
        /// InsertAll writes them to both, so both stores end with the same records.
        /// </summary>
        private void InsertCurveProfiles(DatabaseUnitOfWork writableDb,
                                         IEnumerable<CurveProfileResponseData> responseData)
        {
            if (responseData == null)
            {
                return;
            }

            // The empty-Guid string is combined with the resource path to name the timestamp
            // record, so every curve data set uses the same prefix and differs only by path.
            var lastUpdateId = Guid.Empty.ToString();

            var models = responseData.Select(x => x.ToModel())
                                     .ToList();

            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);

            // Nullable Max ignores null CreatedTime values and yields null for an empty list; for
            // example values 100, null and 250 give 250, and an empty list gives null, which the
            // next statement stores as 0.
            var lastUpdateTime = models.Max(x => x.CreatedTime);

            var lastUpdateTimeModel = new LastUpdateTimestamp
            {
                Name = LastUpdateTimeHelper.GetName(lastUpdateId, "curveprofiles"),
                LastUpdateTicks = lastUpdateTime != null ? lastUpdateTime.Value : 0,
            };
            // The timestamp is written only to Db, not to MergedDb; InsertOrReplace overwrites the
            // record for this name on each load.
            writableDb.Db.Connection.InsertOrReplace(lastUpdateTimeModel);
        }

        /// <summary>
        /// Same sequence as InsertCurveProfiles, applied to feed rows under the
        /// "curveprofiles/feeds" timestamp name.
        /// </summary>
        private void InsertCurveFeeds(DatabaseUnitOfWork writableDb,
                                      IEnumerable<CurveFeedResponseData> responseData)
        {
            if (responseData == null)
            {
                return;
            }

            var lastUpdateId = Guid.Empty.ToString();

            var models = responseData.Select(x => x.ToModel())
                                     .ToList();

            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);

            // An empty feed list leaves Max at null and the stored tick count at 0.
            var lastUpdateTime = models.Max(x => x.CreatedTime);

            var lastUpdateTimeModel = new LastUpdateTimestamp
            {
                Name = LastUpdateTimeHelper.GetName(lastUpdateId, "curveprofiles/feeds"),
                LastUpdateTicks = lastUpdateTime != null ? lastUpdateTime.Value : 0,
            };
            writableDb.Db.Connection.InsertOrReplace(lastUpdateTimeModel);
        }

        /// <summary>
        /// Same sequence as the other Insert helpers, for feed values under
        /// "curveprofiles/feedvalues".
        /// </summary>
        private void InsertCurveFeedValues(DatabaseUnitOfWork writableDb,
                                           IEnumerable<CurveFeedValueResponseData> responseData)
        {
            if (responseData == null)
            {
                return;
            }

            var lastUpdateId = Guid.Empty.ToString();

            var models = responseData.Select(x => x.ToModel())
                                     .ToList();


            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);

            var lastUpdateTime = models.Max(x => x.CreatedTime);

            // Unlike the profile, feed, egg and liveability helpers, the Max result goes into
            // LastUpdateTicks unchanged, without mapping a null to 0.
            var lastUpdateTimeModel = new LastUpdateTimestamp
            {
                Name = LastUpdateTimeHelper.GetName(lastUpdateId, "curveprofiles/feedvalues"),
                LastUpdateTicks = lastUpdateTime
            };

            writableDb.Db.Connection.InsertOrReplace(lastUpdateTimeModel);
        }

        /// <summary>
        /// Same sequence as the other Insert helpers, for water values under
        /// "curveprofiles/watervalues"; the Max result is also stored unchanged.
        /// </summary>
        private void InsertCurveWaterValues(DatabaseUnitOfWork writableDb,
                                           IEnumerable<CurveWaterValueResponseData> responseData)
        {
            if (responseData == null)
            {
                return;
            }

            var lastUpdateId = Guid.Empty.ToString();

            var models = responseData.Select(x => x.ToModel())
                                     .ToList();


            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);

            var lastUpdateTime = models.Max(x => x.CreatedTime);

            var lastUpdateTimeModel = new LastUpdateTimestamp
            {
                Name = LastUpdateTimeHelper.GetName(lastUpdateId, "curveprofiles/watervalues"),
                LastUpdateTicks = lastUpdateTime
            };

            writableDb.Db.Connection.InsertOrReplace(lastUpdateTimeModel);
        }

        /// <summary>
        /// Same sequence as the other Insert helpers, for climate values under
        /// "curveprofiles/climatevalues"; the Max result is also stored unchanged.
        /// </summary>
        private void InsertCurveClimateValues(DatabaseUnitOfWork writableDb,
                                              IEnumerable<CurveClimateValueResponseData> responseData)
        {
            if (responseData == null)
            {
                return;
            }

            var lastUpdateId = Guid.Empty.ToString();

            var models = responseData.Select(x => x.ToModel())
                                     .ToList();


            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);

            var lastUpdateTime = models.Max(x => x.CreatedTime);

            var lastUpdateTimeModel = new LastUpdateTimestamp
            {
                Name = LastUpdateTimeHelper.GetName(lastUpdateId, "curveprofiles/climatevalues"),
                LastUpdateTicks = lastUpdateTime
            };
            writableDb.Db.Connection.InsertOrReplace(lastUpdateTimeModel);
        }

        /// <summary>
        /// Same sequence as the other Insert helpers, for egg values under
        /// "curveprofiles/eggvalues"; a null Max is stored as 0.
        /// </summary>
        private void InsertCurveEggValues(DatabaseUnitOfWork writableDb,
                                          IEnumerable<CurveEggValueResponseData> responseData)
        {
            if (responseData == null)
            {
                return;
            }

            var lastUpdateId = Guid.Empty.ToString();

            var models = responseData.Select(x => x.ToModel())
                                     .ToList();

            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);

            var lastUpdateTime = models.Max(x => x.CreatedTime);

            var lastUpdateTimeModel = new LastUpdateTimestamp
            {
                Name = LastUpdateTimeHelper.GetName(lastUpdateId, "curveprofiles/eggvalues"),
                LastUpdateTicks = lastUpdateTime != null ? lastUpdateTime.Value : 0,
            };
            writableDb.Db.Connection.InsertOrReplace(lastUpdateTimeModel);
        }

        /// <summary>
        /// Same sequence as the other Insert helpers, for liveability rows under
        /// "curveprofiles/liveabilities"; a null Max is stored as 0.
        /// </summary>
        private void InsertCurveLiveability(DatabaseUnitOfWork writableDb,
                                            IEnumerable<CurveLiveabilityResponseData> responseData)
        {
            if (responseData == null)
            {
                return;
            }

            var lastUpdateId = Guid.Empty.ToString();

            var models = responseData.Select(x => x.ToModel())
                                     .ToList();
            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);

            writableDb.Db.Connection.InsertAll(models, true);
            writableDb.MergedDb.Connection.InsertAll(models, true);

            var lastUpdateTime = models.Max(x => x.CreatedTime);

            var lastUpdateTimeModel = new LastUpdateTimestamp
            {
                Name = LastUpdateTimeHelper.GetName(lastUpdateId, "curveprofiles/liveabilities"),
                LastUpdateTicks = lastUpdateTime != null ? lastUpdateTime.Value : 0,
            };
            writableDb.Db.Connection.InsertOrReplace(lastUpdateTimeModel);
        }

        /// <summary>
        /// Runs synchronously up to the final await, which is on an already-settled task. Any
        /// exception from reading or writing is placed on the completion source and rethrown by the
        /// await, so the returned task faults rather than this method throwing to Load.
        /// </summary>
        private async Task<MilezoEventArgs> LoadGlobalCurveProfile(CancellationToken ct)
        {
            var tcs = new TaskCompletionSource<MilezoEventArgs>();
            try
            {
                // Read once so that all seven data sets come from the same language, even if the
                // locale changes during the reads.
                string currentTwoLetterISOLanguageName = LocaleHelper.CurrentTwoLetterISOLanguageName;
                var curveProfileResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveProfileResponseData>>(DemoDataJson.DEMO_CURVEPROFILE, currentTwoLetterISOLanguageName);
                var curveFeedResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveFeedResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_FEED, currentTwoLetterISOLanguageName);
                var curveFeedValueResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveFeedValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_FEEDVALUE, currentTwoLetterISOLanguageName);
                var curveWaterValueResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveWaterValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_WATERVALUE, currentTwoLetterISOLanguageName);
                var curveClimateValueResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveClimateValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_CLIMATEVALUE, currentTwoLetterISOLanguageName);
                var curveEggValueResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveEggValueResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_EGGVALUE, currentTwoLetterISOLanguageName);
                var curveLiveabilityResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CurveLiveabilityResponseData>>(DemoDataJson.DEMO_CURVEPROFILE_LIVEABILITY, currentTwoLetterISOLanguageName);

                // All seven Insert calls share this transactional unit, so the inserted rows and
                // the timestamps are committed together.
                using (var writableDb = mDbService.CreateWritable(inTransaction: true))
                {
                    // The helpers run in this order; a null data set is skipped by its helper and
                    // the rest still run.
                    this.InsertCurveProfiles(writableDb, curveProfileResponseData);
                    this.InsertCurveFeeds(writableDb, curveFeedResponseData);
                    this.InsertCurveFeedValues(writableDb, curveFeedValueResponseData);
                    this.InsertCurveWaterValues(writableDb, curveWaterValueResponseData);
                    this.InsertCurveClimateValues(writableDb, curveClimateValueResponseData);
                    this.InsertCurveEggValues(writableDb, curveEggValueResponseData);
                    this.InsertCurveLiveability(writableDb, curveLiveabilityResponseData);

                    // Commit is reached only if all seven Insert calls succeed; an exception skips
                    // it, and the unit is disposed by the using block without being committed.
                    writableDb.Commit();
                }
                // An empty MilezoEventArgs marks success; Load's continuation stores it in results
                // under the shared key.
                tcs.SetResult(new MilezoEventArgs());
            }
            catch(Exception ex)
            {
                tcs.SetException(ex);
            }

            return await tcs.Task;
        }
    }
}
