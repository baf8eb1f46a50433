/*
 * Loads and clears duck broiler raw input data: dead birds, weights, water consumption, feed
 * consumption and notes. It follows the same steps as the activity loader. The constructor flags
 * each of the five injected managers with IsDataLoadingState. Load passes each manager to
 * AddLoadTask once the selected farm is a valid, non-empty Guid. Unload deletes every row of the
 * five matching tables from Db and then from MergedDb.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.DuckBroiler
{
    public class DuckBroilerDataLoader : BaseDataLoader
    {
        private readonly DuckBroilerDeadBirdApiManager mDeadbirdApiManager;
        private readonly DuckBroilerWeightApiManager mWeightApiManager;
        private readonly DuckBroilerWaterConsumptionApiManager mWaterConsumptionApiManager;
        private readonly DuckBroilerFeedConsumptionApiManager mFeedConsumptionApiManager;
        /// <summary>
        /// Assigned from the batchNoteApiManager argument; the field and parameter names differ but
        /// hold the same instance.
        /// </summary>
        private readonly DuckBroilerNoteApiManager mProductionNoteApiManager;

        public DuckBroilerDataLoader(
            DuckBroilerDeadBirdApiManager deadbirdApiManager,
            DuckBroilerWeightApiManager weightApiManager,
            DuckBroilerWaterConsumptionApiManager waterConsumptionApiManager,
            DuckBroilerFeedConsumptionApiManager feedConsumptionApiManager,
            DuckBroilerNoteApiManager batchNoteApiManager,
            ApplicationSettings appSettings) : base(appSettings)
        {
            mDeadbirdApiManager = deadbirdApiManager;
            mWeightApiManager = weightApiManager;
            mWaterConsumptionApiManager = waterConsumptionApiManager;
            mFeedConsumptionApiManager = feedConsumptionApiManager;
            mProductionNoteApiManager = batchNoteApiManager;

            // Set once here, before any load; nothing in this class clears it again.
            mDeadbirdApiManager.IsDataLoadingState = true;
            mWeightApiManager.IsDataLoadingState = true;
            mWaterConsumptionApiManager.IsDataLoadingState = true;
            mFeedConsumptionApiManager.IsDataLoadingState = true;
            mProductionNoteApiManager.IsDataLoadingState = true;
        }

        public override Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var tasks = new Dictionary<string, Task>();
            // Same guard as in the activity loader: a missing, unparsable or empty farm id returns
            // an empty task dictionary without calling AddLoadTask.
            if (!System.Guid.TryParse(mAppSettings.SelectedFarm, out var parsedFarmId) || parsedFarmId == System.Guid.Empty)
                return Task.FromResult(tasks);

            // Managers are passed in a fixed order into one dictionary, all sharing the results
            // map and the cancellation source given by the caller.
            AddLoadTask(tasks, mDeadbirdApiManager, results, cts);
            AddLoadTask(tasks, mWeightApiManager, results, cts);
            AddLoadTask(tasks, mWaterConsumptionApiManager, results, cts);
            AddLoadTask(tasks, mFeedConsumptionApiManager, results, cts);
            AddLoadTask(tasks, mProductionNoteApiManager, results, cts);

            // Completes immediately; callers await the entries in the dictionary for the actual
            // loading.
            return Task.FromResult(tasks);
        }

        public override void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<DuckBroilerDeadBird>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerWeight>();
            writableDb.Db.Connection.DeleteAll<DuckBroilerNote>();

            // MergedDb gets the same five deletions, so neither store keeps rows of these input
            // types after Unload.
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerWeight>();
            writableDb.MergedDb.Connection.DeleteAll<DuckBroilerNote>();
        }
    }
}
