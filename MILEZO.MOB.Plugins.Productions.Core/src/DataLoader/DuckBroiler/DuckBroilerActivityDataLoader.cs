/*
 * Loads and clears duck broiler activity data: move-ins, move-outs, moves, treatments,
 * vaccinations and emptied houses, each through its own API manager. The constructor stores the
 * six injected managers and sets IsDataLoadingState on each one. Load checks the selected farm,
 * then passes each manager to AddLoadTask with the shared results map and cancellation source,
 * gathering the entries into one dictionary. Unload deletes every row of the six matching tables
 * from the Db and MergedDb connections of the given unit of work.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.DuckBroiler
{
    public class DuckBroilerActivityDataLoader : BaseDataLoader
    {
        /// <summary>
        /// There is one manager per activity type, and the constructor and Load use the same six.
        /// Unload clears the six matching entity tables.
        /// </summary>
        private readonly DuckBroilerMoveInApiManager mMoveInApiManager;
        private readonly DuckBroilerMoveOutApiManager mMoveOutApiManager;
        private readonly DuckBroilerMoveApiManager mMoveApiManager;
        private readonly DuckBroilerTreatmentApiManager mTreatmentApiManager;
        private readonly DuckBroilerVaccinationApiManager mVaccinationApiManager;
        private readonly DuckBroilerHouseEmptyApiManager mHouseEmptyApiManager;

        public DuckBroilerActivityDataLoader(DuckBroilerMoveInApiManager moveInApiManager,
            DuckBroilerMoveOutApiManager moveOutApiManager,
            DuckBroilerMoveApiManager moveApiManager,
            DuckBroilerTreatmentApiManager treatmentApiManager,
            DuckBroilerVaccinationApiManager vaccinationApiManager,
            DuckBroilerHouseEmptyApiManager houseEmptyApiManager,
            ApplicationSettings appSettings) : base(appSettings)
        {
            mMoveInApiManager = moveInApiManager;
            mMoveOutApiManager = moveOutApiManager;
            mMoveApiManager = moveApiManager;
            mTreatmentApiManager = treatmentApiManager;
            mVaccinationApiManager = vaccinationApiManager;
            mHouseEmptyApiManager = houseEmptyApiManager;

            // The flag is set once here, before any Load call. Nothing in this class resets it, so
            // every manager stays flagged for the loader's lifetime.
            mMoveInApiManager.IsDataLoadingState = true;
            mMoveOutApiManager.IsDataLoadingState = true;
            mMoveApiManager.IsDataLoadingState = true;
            mTreatmentApiManager.IsDataLoadingState = true;
            mVaccinationApiManager.IsDataLoadingState = true;
            mHouseEmptyApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// Returns an already completed task. The loading itself is whatever AddLoadTask places in
        /// the dictionary, so callers must await those entries rather than only this result.
        /// </summary>
        public override Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var tasks = new Dictionary<string, Task>();
            // A farm setting that is null or not a Guid fails TryParse, and the empty Guid is
            // rejected as well. In both cases the caller gets an empty dictionary and AddLoadTask
            // is never called.
            if (!System.Guid.TryParse(mAppSettings.SelectedFarm, out var parsedFarmId) || parsedFarmId == System.Guid.Empty)
                return Task.FromResult(tasks);

            // add activities
            AddLoadTask(tasks, mMoveInApiManager, results, cts);
            AddLoadTask(tasks, mMoveOutApiManager, results, cts);
            AddLoadTask(tasks, mMoveApiManager, results, cts);
            AddLoadTask(tasks, mTreatmentApiManager, results, cts);
            AddLoadTask(tasks, mVaccinationApiManager, results, cts);
            AddLoadTask(tasks, mHouseEmptyApiManager, results, cts);

            return Task.FromResult(tasks);
        }

        public override void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<DuckBroilerMoveIn>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerMoveOut>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerMove>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerTreatment>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerVaccination>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerHouseEmpty>();

            // The merged store is cleared separately with the same six types. Without these calls,
            // any existing rows there would remain after Db is emptied.
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerMove>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerVaccination>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerHouseEmpty>();
        }
    }
}
