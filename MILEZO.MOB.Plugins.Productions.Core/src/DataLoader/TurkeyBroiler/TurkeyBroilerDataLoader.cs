using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Core.DataLoader;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.TurkeyBroiler {

    /// <summary>
    /// This is the data loader for turkey broiler.
    /// </summary>
    public class TurkeyBroilerDataLoader : BaseDataLoader {

        private readonly TurkeyBroilerDeadBirdApiManager mDeadbirdApiManager;
        private readonly TurkeyBroilerWeightApiManager mWeightApiManager;
        private readonly TurkeyBroilerWaterConsumptionApiManager mWaterConsumptionApiManager;
        private readonly TurkeyBroilerFeedConsumptionApiManager mFeedConsumptionApiManager;
        private readonly TurkeyBroilerNoteApiManager mProductionNoteApiManager;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public TurkeyBroilerDataLoader(TurkeyBroilerDeadBirdApiManager deadbirdApiManager,
                                    TurkeyBroilerWeightApiManager weightApiManager,
                                    TurkeyBroilerWaterConsumptionApiManager waterConsumptionApiManager,
                                    TurkeyBroilerFeedConsumptionApiManager feedConsumptionApiManager,
                                    TurkeyBroilerNoteApiManager batchNoteApiManager,
                                    ApplicationSettings appSettings) : base(appSettings) {
            mDeadbirdApiManager = deadbirdApiManager;
            mWeightApiManager = weightApiManager;
            mWaterConsumptionApiManager = waterConsumptionApiManager;
            mFeedConsumptionApiManager = feedConsumptionApiManager;
            mProductionNoteApiManager = batchNoteApiManager;

            // Every manager is switched into data loading state once, at construction, for all
            // loads this loader runs.
            mDeadbirdApiManager.IsDataLoadingState = true;
            mWeightApiManager.IsDataLoadingState = true;
            mWaterConsumptionApiManager.IsDataLoadingState = true;
            mFeedConsumptionApiManager.IsDataLoadingState = true;
            mProductionNoteApiManager.IsDataLoadingState = true;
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
            var tasks = new Dictionary<string, Task>();
            // Nothing is downloaded unless the selected farm is a parsable, non-empty id; the
            // returned dictionary is then empty.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out var selectedFarm) &&
                selectedFarm != Guid.Empty) {
                AddLoadTask(tasks, mDeadbirdApiManager, results, cts);
                AddLoadTask(tasks, mWeightApiManager, results, cts);
                AddLoadTask(tasks, mWaterConsumptionApiManager, results, cts);
                AddLoadTask(tasks, mFeedConsumptionApiManager, results, cts);
                AddLoadTask(tasks, mProductionNoteApiManager, results, cts);
            }
            return Task.FromResult(tasks);
        }

        /// <summary>
        /// This method unload the data from the database.
        /// </summary>
        /// <param name="writableDb">
        /// This is the database to be edited.
        /// </param>
        public override void Unload(DatabaseUnitOfWork writableDb) {
            // Each raw input table is emptied in the main database and then in the merged database
            // below, so both stay in step after an unload.
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerDeadBird>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerWeight>();
            writableDb.Db.Connection.DeleteAll<TurkeyBroilerNote>();

            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerWeight>();
            writableDb.MergedDb.Connection.DeleteAll<TurkeyBroilerNote>();
        }
    }
}
