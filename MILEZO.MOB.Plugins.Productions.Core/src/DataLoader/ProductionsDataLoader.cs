/*
 * Schedules the downloads for location temperature and humidity readings, batch reminders and six
 * kinds of daily aggregated location inputs, and clears their local tables. The constructor stores
 * nine API managers and sets IsDataLoadingState on each one, so every manager is flagged before
 * Load can run. Load hands each manager to the base class AddLoadTask with the shared results map
 * and cancellation source, but only when a farm is selected. Unload deletes every row of all nine
 * entity types from the local database, and only the three raw types (humidity, temperature, batch
 * reminder) from the merged database.
 */
using MILEZO.MOB.Data.BatchReminders;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Temperatures;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Core.DataLoader;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.DataLoader {

    /// <summary>
    /// This is the production data loader.
    /// </summary>
    public class ProductionsDataLoader : BaseDataLoader {

        /// <summary>
        /// Managers for raw readings and reminders. Together with the six daily aggregate managers
        /// below, they are the nine sources that Load schedules and whose tables Unload clears.
        /// </summary>
        private readonly LocationTemperatureApiManager mTemperatureApiManager;
        private readonly LocationHumidityApiManager mHumidityApiManager;
        private readonly BatchReminderApiManager mBatchReminderApiManager;

        /// <summary>
        /// Daily aggregate managers. In Unload their entity tables are deleted from writableDb.Db
        /// only, not from the merged database, unlike the three raw types above.
        /// </summary>
        private readonly LocationWeightDailyAggrApiManager mWeightMachineAggregatedApiManager;
        private readonly LocationTemperatureDailyAggrApiManager mTemperatureMachineAggregatedApiManager;
        private readonly LocationHumidityDailyAggrApiManager mHumidityMachineAggregatedApiManager;
        private readonly LocationFeedConsumptionDailyAggrApiManager mFeedMachineAggregatedApiManager;
        private readonly LocationWaterConsumptionDailyAggrApiManager mWaterMachineAggregatedApiManager;
        private readonly LocationEggCountDailyAggrApiManager mEggCountMachineAggregatedApiManager;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="temperatureApiManager">
        /// The LocationTemperatureApiManager
        /// </param>
        /// <param name="humidityApiManager">
        /// The LocationHumidityApiManager
        /// </param>
        public ProductionsDataLoader(LocationTemperatureApiManager temperatureApiManager,
                                     LocationHumidityApiManager humidityApiManager,
                                     BatchReminderApiManager batchReminderApiManager,
                                     LocationWeightDailyAggrApiManager weightMachineAggregatedApiManager,
                                     LocationTemperatureDailyAggrApiManager temperatureMachineAggregatedApiManager,
                                     LocationHumidityDailyAggrApiManager humidityMachineAggregatedApiManager,
                                     LocationFeedConsumptionDailyAggrApiManager feedMachineAggregatedApiManager,
                                     LocationWaterConsumptionDailyAggrApiManager waterMachineAggregatedApiManager,
                                     LocationEggCountDailyAggrApiManager eggCountMachineAggregatedApiManager,
                                     ApplicationSettings appSettings) : base(appSettings) {
            // The managers are stored as given and are not checked for null here. A null argument
            // therefore throws a NullReferenceException at its IsDataLoadingState assignment
            // below.
            mTemperatureApiManager = temperatureApiManager;
            mHumidityApiManager = humidityApiManager;
            mBatchReminderApiManager = batchReminderApiManager;

            mWeightMachineAggregatedApiManager = weightMachineAggregatedApiManager;
            mTemperatureMachineAggregatedApiManager = temperatureMachineAggregatedApiManager;
            mHumidityMachineAggregatedApiManager = humidityMachineAggregatedApiManager;
            mFeedMachineAggregatedApiManager = feedMachineAggregatedApiManager;
            mWaterMachineAggregatedApiManager = waterMachineAggregatedApiManager;
            mEggCountMachineAggregatedApiManager = eggCountMachineAggregatedApiManager;

            // Every manager is flagged at construction time, so the flag is already set on all
            // nine when Load first passes them to AddLoadTask.
            mTemperatureApiManager.IsDataLoadingState = true;
            mHumidityApiManager.IsDataLoadingState = true;
            mBatchReminderApiManager.IsDataLoadingState = true;

            mWeightMachineAggregatedApiManager.IsDataLoadingState = true;
            mTemperatureMachineAggregatedApiManager.IsDataLoadingState = true;
            mHumidityMachineAggregatedApiManager.IsDataLoadingState = true;
            mFeedMachineAggregatedApiManager.IsDataLoadingState = true;
            mWaterMachineAggregatedApiManager.IsDataLoadingState = true;
            mEggCountMachineAggregatedApiManager.IsDataLoadingState = true;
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
            // Starts empty. If no farm is selected it is returned unchanged, which is the empty
            // result the caller receives.
            var tasks = new Dictionary<string, Task>();
            // SelectedFarm must parse as a Guid and must not equal Guid.Empty. For example, a
            // null, empty or malformed setting makes TryParse return false, so no manager is
            // scheduled. The parsed value is only tested and is not used further.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out var selectedFarm) &&
                selectedFarm != Guid.Empty) {
                // Each AddLoadTask call gets the same tasks map, results and cts, so all nine
                // loads share one cancellation source, and cancelling cts reaches the whole batch.
                // Managers are handed over in the order written here.
                AddLoadTask(tasks, mTemperatureApiManager, results, cts);
                AddLoadTask(tasks, mHumidityApiManager, results, cts);
                AddLoadTask(tasks, mBatchReminderApiManager, results, cts);

                AddLoadTask(tasks, mWeightMachineAggregatedApiManager, results, cts);
                AddLoadTask(tasks, mTemperatureMachineAggregatedApiManager, results, cts);
                AddLoadTask(tasks, mHumidityMachineAggregatedApiManager, results, cts);
                AddLoadTask(tasks, mFeedMachineAggregatedApiManager, results, cts);
                AddLoadTask(tasks, mWaterMachineAggregatedApiManager, results, cts);
                AddLoadTask(tasks, mEggCountMachineAggregatedApiManager, results, cts);
            }
            // Load does no awaiting itself. The task it returns is already completed, and any
            // download work is carried by the entries in the dictionary.
            return Task.FromResult(tasks);
        }

        /// <summary>
        /// This method unload the data from the database.
        /// </summary>
        /// <param name="writableDb">
        /// This is the database to be edited.
        /// </param>
        public override void Unload(DatabaseUnitOfWork writableDb) {
            // Removes all rows of each type over the main database connection. The calls run one
            // after another, so if one throws, the later DeleteAll calls in this method do not
            // run.
            writableDb.Db.Connection.DeleteAll<LocationHumidity>();
            writableDb.Db.Connection.DeleteAll<LocationTemperature>();
            writableDb.Db.Connection.DeleteAll<BatchReminder>();
            writableDb.Db.Connection.DeleteAll<LocationHumidityDailyAggr>();
            writableDb.Db.Connection.DeleteAll<LocationTemperatureDailyAggr>();
            writableDb.Db.Connection.DeleteAll<LocationFeedConsumptionDailyAggr>();
            writableDb.Db.Connection.DeleteAll<LocationWaterConsumptionDailyAggr>();
            writableDb.Db.Connection.DeleteAll<LocationWeightDailyAggr>();
            writableDb.Db.Connection.DeleteAll<LocationEggCountDailyAggr>();

            // The merged database is cleared only for the three raw types. The six daily aggregate
            // tables are not touched there.
            writableDb.MergedDb.Connection.DeleteAll<LocationHumidity>();
            writableDb.MergedDb.Connection.DeleteAll<LocationTemperature>();
            writableDb.MergedDb.Connection.DeleteAll<BatchReminder>();
        }
    }
}
