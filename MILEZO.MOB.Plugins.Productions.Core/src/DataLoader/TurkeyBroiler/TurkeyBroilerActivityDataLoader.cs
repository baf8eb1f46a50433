/*
 * Schedules the downloads for ten kinds of turkey broiler activity records, such as move-ins,
 * move-outs, treatments, vaccinations and empty-house entries, and clears their local tables. The
 * constructor stores the ten API managers and sets IsDataLoadingState on each one, so every
 * manager is flagged before Load can run. Load gives each manager to the base class AddLoadTask
 * with the shared results map and cancellation source, but only when the selected farm setting
 * holds a non-empty Guid. Otherwise it returns an empty map. Unload deletes every row of all ten
 * entity types from both the local and the merged database.
 */
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.SplitGenders;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Core.DataLoader;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.TurkeyBroiler {

    /// <summary>
    /// This is the loader for broiler activity.
    /// </summary>
    public class TurkeyBroilerActivityDataLoader : BaseDataLoader {

        /// <summary>
        /// One manager per activity type, each matched by a DeleteAll in both halves of Unload. A
        /// new activity type must be added to the constructor, to Load and to both halves of Unload
        /// to be loaded and cleared like the others.
        /// </summary>
        private readonly TurkeyBroilerMoveInApiManager mMoveInApiManager;
        private readonly TurkeyBroilerMoveOutApiManager mMoveOutApiManager;
        private readonly TurkeyBroilerMoveApiManager mMoveApiManager;
        private readonly TurkeyBroilerSplitGenderApiManager mSplitGenderApiManager;
        private readonly TurkeyBroilerGritFeedingApiManager mGritFeedingApiManager;
        private readonly TurkeyBroilerLitterQualityApiManager mLitterQualityApiManager;
        private readonly TurkeyBroilerCampylobacterApiManager mCampylobacterApiManager;
        private readonly TurkeyBroilerTreatmentApiManager mTreatmentApiManager;
        private readonly TurkeyBroilerVaccinationApiManager mVaccinationApiManager;
        private readonly TurkeyBroilerHouseEmptyApiManager mHouseEmptyApiManager;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="appSettings">
        /// The application settings.
        /// </param>
        public TurkeyBroilerActivityDataLoader(TurkeyBroilerMoveInApiManager moveInApiManager,
                                    TurkeyBroilerMoveOutApiManager moveOutApiManager,
                                    TurkeyBroilerMoveApiManager moveApiManager,
                                    TurkeyBroilerSplitGenderApiManager splitGenderApiManager,
                                    TurkeyBroilerGritFeedingApiManager gritFeedingApiManager,
                                    TurkeyBroilerLitterQualityApiManager litterQualityApiManager,
                                    TurkeyBroilerCampylobacterApiManager campylobacterApiManager,
                                    TurkeyBroilerTreatmentApiManager treatmentApiManager,
                                    TurkeyBroilerVaccinationApiManager vaccinationApiManager,
                                    TurkeyBroilerHouseEmptyApiManager houseEmptyApiManager,
                                    ApplicationSettings appSettings) : base(appSettings) {
            // The managers are stored as given and are not checked for null. A null argument
            // throws a NullReferenceException at its IsDataLoadingState assignment below.
            mMoveInApiManager = moveInApiManager;
            mMoveOutApiManager = moveOutApiManager;
            mMoveApiManager = moveApiManager;
            mSplitGenderApiManager = splitGenderApiManager;
            mGritFeedingApiManager = gritFeedingApiManager;
            mLitterQualityApiManager = litterQualityApiManager;
            mCampylobacterApiManager = campylobacterApiManager;
            mTreatmentApiManager = treatmentApiManager;
            mVaccinationApiManager = vaccinationApiManager;
            mHouseEmptyApiManager = houseEmptyApiManager;

            // All ten managers are flagged here, before any Load call, so the flag is already set
            // when they reach AddLoadTask.
            mMoveInApiManager.IsDataLoadingState = true;
            mMoveOutApiManager.IsDataLoadingState = true;
            mMoveApiManager.IsDataLoadingState = true;
            mSplitGenderApiManager.IsDataLoadingState = true;
            mGritFeedingApiManager.IsDataLoadingState = true;
            mLitterQualityApiManager.IsDataLoadingState = true;
            mCampylobacterApiManager.IsDataLoadingState = true;
            mTreatmentApiManager.IsDataLoadingState = true;
            mVaccinationApiManager.IsDataLoadingState = true;
            mHouseEmptyApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// This is the implemented loader function for productions.
        /// </summary>
        /// <param name="results">
        /// The current downloaded data. This could be used for checking
        /// whether current data load should wait for others.
        /// </param>
        /// <param name="isFirstTime">
        /// Set to true if it is the first data download for this data loader
        /// since the app is run.
        /// </param>
        /// <param name="cts">
        /// The cancel token source for this load.
        /// </param>
        /// <returns>
        /// List of awaitable data downloading tasks or an empty list if the task is
        /// unable to start for some reasons.
        /// </returns>
        public override Task<Dictionary<string, Task>> Load(
            Dictionary<string, MilezoEventArgs> results,
            bool isFirstTime,
            CancellationTokenSource cts) {
            // Starts empty. When no farm is selected this empty map is what the caller gets back,
            // meaning no download was started.
            var tasks = new Dictionary<string, Task>();
            // The farm setting must parse as a Guid and must not be Guid.Empty. For example, a
            // null or malformed SelectedFarm makes TryParse return false and skips all ten
            // managers. The parsed value is only tested, not passed on.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out var selectedFarm) &&
                selectedFarm != Guid.Empty) {
                // Every AddLoadTask call receives the same tasks map, results and cts, so all ten
                // activity loads share one cancellation source. Managers are handed over in the
                // order written, which matches the field order.
                AddLoadTask(tasks, mMoveInApiManager, results, cts);
                AddLoadTask(tasks, mMoveOutApiManager, results, cts);
                AddLoadTask(tasks, mMoveApiManager, results, cts);
                AddLoadTask(tasks, mSplitGenderApiManager, results, cts);
                AddLoadTask(tasks, mGritFeedingApiManager, results, cts);
                AddLoadTask(tasks, mLitterQualityApiManager, results, cts);
                AddLoadTask(tasks, mCampylobacterApiManager, results, cts);
                AddLoadTask(tasks, mTreatmentApiManager, results, cts);
                AddLoadTask(tasks, mVaccinationApiManager, results, cts);
                AddLoadTask(tasks, mHouseEmptyApiManager, results, cts);
            }
            // No awaiting happens in Load. The returned task is already completed, and any
            // download work lives in the dictionary entries.
            return Task.FromResult(tasks);
        }

        /// <summary>
        /// This method unload the data from the database.
        /// </summary>
        /// <param name="writableDb">
        /// This is the database to be edited.
        /// </param>
        public override void Unload(DatabaseUnitOfWork writableDb) {
            // Clears each activity table over the main connection, one call after another. If a
            // DeleteAll throws, the later tables in this method are not cleared. The delete order
            // differs from the Load order, which does not matter here because each call targets
            // its own type.
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerMoveIn>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerMoveOut>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerMove>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerSplitGender>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerGritFeeding>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerCampylobacter>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerTreatment>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerVaccination>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerLitterQuality>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerHouseEmpty>();

            // Unlike the location loader, all ten types are also removed from the merged database.
            // After a successful Unload, neither connection holds rows of these activity types.
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerMove>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerSplitGender>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerGritFeeding>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerCampylobacter>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerVaccination>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerLitterQuality>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerHouseEmpty>();
        }
    }
}
