/*
 * Loads and clears the commercial-layer raw production inputs (dead birds, bird weights, water and
 * feed consumption, notes, egg weights and egg counts) through seven injected API managers. The
 * constructor stores each manager and sets its IsDataLoadingState flag to true, so every manager
 * is in that state before Load runs. Load checks the selected farm and then registers each manager
 * through the base AddLoadTask, sharing the caller's results dictionary and cancellation source.
 * Unload calls DeleteAll for the same seven entity types, first on the Db connection and then on
 * the MergedDb connection.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.LayerCommercial
{
    /// <summary>
    /// Relies on BaseDataLoader for mAppSettings and AddLoadTask; the constructor forwards the
    /// ApplicationSettings instance to the base.
    /// </summary>
    public class LayerCommercialDataLoader : BaseDataLoader
    {
        private readonly LayerCommercialDeadBirdApiManager mDeadbirdApiManager;
        private readonly LayerCommercialWeightApiManager mWeightApiManager;
        private readonly LayerCommercialWaterConsumptionApiManager mWaterConsumptionApiManager;
        private readonly LayerCommercialFeedConsumptionApiManager mFeedConsumptionApiManager;
        /// <summary>
        /// Filled from the constructor parameter batchNoteApiManager.
        /// </summary>
        private readonly LayerCommercialNoteApiManager mProductionNoteApiManager;
        private readonly LayerCommercialEggWeightApiManager mEggWeightApiManager;
        private readonly LayerCommercialEggCountApiManager mEggCountApiManager;

        /// <summary>
        /// All seven managers are required. Each is stored and then flagged, so a manager passed
        /// here is already in its data-loading state when Load is called.
        /// </summary>
        public LayerCommercialDataLoader(LayerCommercialDeadBirdApiManager deadbirdApiManager, LayerCommercialWeightApiManager weightApiManager, LayerCommercialWaterConsumptionApiManager waterConsumptionApiManager, LayerCommercialFeedConsumptionApiManager feedConsumptionApiManager, LayerCommercialNoteApiManager batchNoteApiManager, LayerCommercialEggWeightApiManager eggWeightApiManager, LayerCommercialEggCountApiManager eggCountApiManager, ApplicationSettings appSettings) : base(appSettings)
        {
            mDeadbirdApiManager = deadbirdApiManager;
            mWeightApiManager = weightApiManager;
            mWaterConsumptionApiManager = waterConsumptionApiManager;
            mFeedConsumptionApiManager = feedConsumptionApiManager;
            mProductionNoteApiManager = batchNoteApiManager;
            mEggWeightApiManager = eggWeightApiManager;
            mEggCountApiManager = eggCountApiManager;

            mDeadbirdApiManager.IsDataLoadingState = true;
            mWeightApiManager.IsDataLoadingState = true;
            mWaterConsumptionApiManager.IsDataLoadingState = true;
            mFeedConsumptionApiManager.IsDataLoadingState = true;
            mProductionNoteApiManager.IsDataLoadingState = true;
            mEggWeightApiManager.IsDataLoadingState = true;
            mEggCountApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// Returns an already-completed Task that wraps the map, so callers get the dictionary at
        /// once and do not wait for the loads it holds.
        /// </summary>
        public override Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var allTasks = new Dictionary<string, Task>();

            // The farm must parse as a Guid that is not Guid.Empty. A null or unparsable
            // SelectedFarm, or Guid.Empty, returns the empty map at once, and AddLoadTask is not
            // called for any manager.
            if (!(System.Guid.TryParse(mAppSettings.SelectedFarm, out System.Guid selectedFarm) && selectedFarm != System.Guid.Empty)) return Task.FromResult(allTasks);
            // Seven calls follow, one per manager, each receiving the same results dictionary and
            // cts.
            AddLoadTask(allTasks, mDeadbirdApiManager, results, cts);
            AddLoadTask(allTasks, mWeightApiManager, results, cts);
            AddLoadTask(allTasks, mWaterConsumptionApiManager, results, cts);
            AddLoadTask(allTasks, mFeedConsumptionApiManager, results, cts);
            AddLoadTask(allTasks, mProductionNoteApiManager, results, cts);
            AddLoadTask(allTasks, mEggWeightApiManager, results, cts);
            AddLoadTask(allTasks, mEggCountApiManager, results, cts);

            return Task.FromResult(allTasks);
        }

        /// <summary>
        /// Covers the same seven types as Load, though in a different order: water and feed
        /// consumption are deleted before weights. A new input type must be added to Load and to
        /// both blocks below.
        /// </summary>
        public override void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<LayerCommercialDeadBird>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialWeight>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialNote>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialEggWeight>();
            writableDb.Db.Connection.DeleteAll<LayerCommercialEggCount>();

            // Repeats the Db deletions on the MergedDb connection, type for type and in the same
            // order.
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialWeight>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialNote>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialEggWeight>();
            writableDb.MergedDb.Connection.DeleteAll<LayerCommercialEggCount>();
        }
    }
}
