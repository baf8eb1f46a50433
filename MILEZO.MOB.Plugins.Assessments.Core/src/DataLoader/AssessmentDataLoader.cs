/*
 * Loads assessments and their answers for the selected farm through two API managers, and clears
 * their tables on unload. Load starts both requests at once. Each continuation adds its result to
 * the caller's shared results dictionary, keyed by the manager's full type name. The continuation
 * tasks come back keyed the same way so the caller can await them. In demo mode, or when the
 * selected farm is not a valid non-empty GUID, no request starts and the returned dictionary is
 * empty.
 */
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Assessments.Core.DataLoader
{
    public class AssessmentDataLoader : IDataLoader
    {
        private readonly AssessmentApiManager mAssessmentApiManager;
        private readonly AssessmentAnswerApiManager mAssessmentAnswerApiManager;
        private readonly ApplicationSettings mAppSettings;

        public AssessmentDataLoader(AssessmentApiManager assessmentApiManager, AssessmentAnswerApiManager assessmentAnswerApiManager, ApplicationSettings appSettings)
        {
            mAssessmentApiManager = assessmentApiManager;
            mAssessmentAnswerApiManager = assessmentAnswerApiManager;
            mAppSettings = appSettings;
            // Sets the answer manager's data-loading flag as soon as the loader is built, before
            // any Load call.
            mAssessmentAnswerApiManager.IsDataLoadingState = true;
        }

        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var tasks = new Dictionary<string, Task>();

            if (!mAppSettings.IsDemo
                && Guid.TryParse(mAppSettings.SelectedFarm, out var farmId)
                && farmId != Guid.Empty)
            {
                // Keying on the manager's full type name gives each manager exactly one entry in
                // the results and tasks dictionaries for a call.
                var assessmentKey = mAssessmentApiManager.GetType().FullName;
                var loadAssessmentTask = mAssessmentApiManager
                    .GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith((task) =>
                    {
                        if (task.IsCompleted)
                        {
                            // The two continuations can finish at the same time, and Dictionary is
                            // not thread-safe, so every Add to results is locked on the results
                            // instance itself.
                            lock (results)
                            {
                                results.Add(assessmentKey, task.Result);
                            }
                        }
                    });
                tasks.Add(assessmentKey, loadAssessmentTask);

                var answerKey = mAssessmentAnswerApiManager.GetType().FullName;
                var loadAnswerTask = mAssessmentAnswerApiManager
                    .GetUpdatedData(mAppSettings.SelectedFarm, cts.Token)
                    .ContinueWith((task) =>
                    {
                        if (task.IsCompleted)
                        {
                            lock (results)
                            {
                                results.Add(answerKey, task.Result);
                            }
                        }
                    });
                tasks.Add(answerKey, loadAnswerTask);
            }
            // The requests are already running, so the outer task completes at once. Callers must
            // await the tasks inside the dictionary to know when results is filled.
            return Task.FromResult(tasks);
        }

        /// <summary>
        /// Empties the assessment and answer tables in both the local and the merged database.
        /// Question, selection and group tables stay as they are.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<Assessment>();
            writableDb.Db.Connection.DeleteAll<AssessmentAnswer>();

            writableDb.MergedDb.Connection.DeleteAll<Assessment>();
            writableDb.MergedDb.Connection.DeleteAll<AssessmentAnswer>();
        }
    }
}
