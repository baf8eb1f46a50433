/*
 * Loads and clears the chicken broiler activity data: move-ins, move-outs, campylobacter results,
 * treatments, vaccinations and house-empty records, each through its own injected API manager. The
 * constructor stores the six managers and switches each one into data-loading state before any
 * Load call. Load registers a task for each manager through the base AddLoadTask, but only when
 * the application settings name a valid, non-empty farm Guid. Unload deletes the six matching
 * tables from both the plain and the merged database.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.ChickenBroiler
{
    public class ChickenBroilerActivityDataLoader : BaseDataLoader
    {
        /// <summary>
        /// There is one manager per activity kind. Load hands each manager to AddLoadTask, and
        /// Unload clears the entity table that belongs to each manager.
        /// </summary>
        private readonly ChickenBroilerMoveInApiManager mMoveInApiManager;
        private readonly ChickenBroilerMoveOutApiManager mMoveOutApiManager;
        private readonly ChickenBroilerCampylobacterApiManager mCampylobacterApiManager;
        private readonly ChickenBroilerTreatmentApiManager mTreatmentApiManager;
        private readonly ChickenBroilerVaccinationApiManager mVaccinationApiManager;
        private readonly ChickenBroilerHouseEmptyApiManager mHouseEmptyApiManager;
        public ChickenBroilerActivityDataLoader(
            ChickenBroilerMoveInApiManager moveInApiManager,
            ChickenBroilerMoveOutApiManager moveOutApiManager,
            ChickenBroilerCampylobacterApiManager campylobacterApiManager,
            ChickenBroilerTreatmentApiManager treatmentApiManager,
            ChickenBroilerVaccinationApiManager vaccinationApiManager,
            ChickenBroilerHouseEmptyApiManager houseEmptyApiManager,
            ApplicationSettings appSettings) : base(appSettings)
        {
            mMoveInApiManager = moveInApiManager;
            mMoveOutApiManager = moveOutApiManager;
            mCampylobacterApiManager = campylobacterApiManager;
            mTreatmentApiManager = treatmentApiManager;
            mVaccinationApiManager = vaccinationApiManager;
            mHouseEmptyApiManager = houseEmptyApiManager;

            // IsDataLoadingState is set once per manager here, and this class never sets it back
            // to false.
            mMoveInApiManager.IsDataLoadingState = true;
            mMoveOutApiManager.IsDataLoadingState = true;
            mCampylobacterApiManager.IsDataLoadingState = true;
            mTreatmentApiManager.IsDataLoadingState = true;
            mVaccinationApiManager.IsDataLoadingState = true;
            mHouseEmptyApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// The dictionary is filled synchronously and returned inside an already completed task.
        /// The results and cts arguments go unchanged to every AddLoadTask call, and the dictionary
        /// holds whatever entries those calls add.
        /// </summary>
        public override Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var tasks = new Dictionary<string, Task>();

            // No manager gets a task when SelectedFarm is null, is not a Guid, or parses to
            // Guid.Empty. In that case an empty dictionary is returned instead of an error. For
            // example, a SelectedFarm of "abc" fails TryParse and yields zero tasks.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out var selectedFarmGuid) && selectedFarmGuid != Guid.Empty)
            {
                AddLoadTask(tasks, mMoveInApiManager, results, cts);
                AddLoadTask(tasks, mMoveOutApiManager, results, cts);
                AddLoadTask(tasks, mCampylobacterApiManager, results, cts);
                AddLoadTask(tasks, mTreatmentApiManager, results, cts);
                AddLoadTask(tasks, mVaccinationApiManager, results, cts);
                AddLoadTask(tasks, mHouseEmptyApiManager, results, cts);
            }

            return Task.FromResult(tasks);
        }

        /// <summary>
        /// Deletes every row of the six activity tables, first from Db and then from MergedDb. No
        /// row is filtered by farm, so the stores keep no activity records from an earlier
        /// selection.
        /// </summary>
        public override void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<ChickenBroilerMoveIn>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerMoveOut>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerCampylobacter>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerTreatment>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerVaccination>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerHouseEmpty>();

            // The merged store is cleared with the same six entity types, so both databases are
            // emptied of activity data together.
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerMoveIn>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerMoveOut>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerCampylobacter>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerTreatment>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerVaccination>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerHouseEmpty>();
        }
    }
}
