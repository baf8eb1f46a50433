/*
 * Loads and clears the chicken broiler raw daily inputs: dead birds, weights, water consumption,
 * feed consumption and notes, each through its own injected API manager. The constructor stores
 * the five managers and switches each one into data-loading state. Load then registers a task for
 * each manager through the base AddLoadTask, but only when the application settings name a valid,
 * non-empty farm Guid. Unload deletes the five matching tables from both the plain and the merged
 * database.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader.ChickenBroiler
{
    public class ChickenBroilerDataLoader : BaseDataLoader
    {
        /// <summary>
        /// Unload clears the entity types that belong to these five managers. The note manager
        /// arrives through the batchNoteApiManager parameter.
        /// </summary>
        private readonly ChickenBroilerDeadBirdApiManager mDeadbirdApiManager;
        private readonly ChickenBroilerWeightApiManager mWeightApiManager;
        private readonly ChickenBroilerWaterConsumptionApiManager mWaterConsumptionApiManager;
        private readonly ChickenBroilerFeedConsumptionApiManager mFeedConsumptionApiManager;
        private readonly ChickenBroilerNoteApiManager mProductionNoteApiManager;

        public ChickenBroilerDataLoader(
            ChickenBroilerDeadBirdApiManager deadbirdApiManager,
            ChickenBroilerWeightApiManager weightApiManager,
            ChickenBroilerWaterConsumptionApiManager waterConsumptionApiManager,
            ChickenBroilerFeedConsumptionApiManager feedConsumptionApiManager,
            ChickenBroilerNoteApiManager batchNoteApiManager,
            ApplicationSettings appSettings) : base(appSettings)
        {
            mDeadbirdApiManager = deadbirdApiManager;
            mWeightApiManager = weightApiManager;
            mWaterConsumptionApiManager = waterConsumptionApiManager;
            mFeedConsumptionApiManager = feedConsumptionApiManager;
            mProductionNoteApiManager = batchNoteApiManager;

            // The flag is set once per manager here and is not reset anywhere in this class.
            mDeadbirdApiManager.IsDataLoadingState = true;
            mWeightApiManager.IsDataLoadingState = true;
            mWaterConsumptionApiManager.IsDataLoadingState = true;
            mFeedConsumptionApiManager.IsDataLoadingState = true;
            mProductionNoteApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// The tasks are added synchronously, and the dictionary is returned as an already
        /// completed task. The results and cts arguments go unchanged to every AddLoadTask call.
        /// </summary>
        public override Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var tasks = new Dictionary<string, Task>();

            // No manager runs when SelectedFarm is null, is text that is not a Guid, or is
            // Guid.Empty. In that case the caller gets an empty dictionary.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out var selectedFarmGuid) && selectedFarmGuid != Guid.Empty)
            {
                AddLoadTask(tasks, mDeadbirdApiManager, results, cts);
                AddLoadTask(tasks, mWeightApiManager, results, cts);
                AddLoadTask(tasks, mWaterConsumptionApiManager, results, cts);
                AddLoadTask(tasks, mFeedConsumptionApiManager, results, cts);
                AddLoadTask(tasks, mProductionNoteApiManager, results, cts);
            }

            return Task.FromResult(tasks);
        }

        /// <summary>
        /// Removes every row of the five input tables regardless of farm, Db first and then
        /// MergedDb. The delete order differs from the load order: weights are deleted after feed
        /// consumption here.
        /// </summary>
        public override void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<ChickenBroilerDeadBird>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerWaterConsumption>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerFeedConsumption>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerWeight>();
            writableDb.Db.Connection.DeleteAll<ChickenBroilerNote>();

            // The same five types are cleared on the merged store, so neither database keeps input
            // rows after unloading.
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerDeadBird>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerWaterConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerFeedConsumption>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerWeight>();
            writableDb.MergedDb.Connection.DeleteAll<ChickenBroilerNote>();
        }
    }
}
