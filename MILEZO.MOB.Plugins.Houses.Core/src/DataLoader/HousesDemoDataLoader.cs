/*
 * Seeds the local databases with demo house activities: cleaning, drinking-system cleaning,
 * disinfection and pest control. Load reads all four localized JSON sets first. Then, in one
 * writable unit of work, it converts each set to models, stamps the current user as creator and
 * modifier, and inserts the same rows into both the regular and the merged database before
 * committing. Any exception is logged and turned into an SQL insert error result. The outcome is
 * stored under this class's name both in the returned dictionary and in the caller's results
 * dictionary. Unload hands removal to HousesDataLoader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MILEZO.MOB.Api.Location.Activities.Cleanings;
using MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Api.Location.Activities.Disinfections;
using MILEZO.MOB.Api.Location.Activities.PestControls;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Settings;

using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Houses.Core.DataLoader
{
    // Loads demo data for houses
    public class HousesDemoDataLoader : IDemoDataLoader
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;

        private readonly DemoDataManager mDemoDataManager;
        private readonly HousesDataLoader mHousesDataLoader;

        /// <summary>
        /// Created here rather than injected. It is used only to build the error info in Load's
        /// catch block.
        /// </summary>
        private readonly Error.HousesErrorHelper mErrorHelper;

        public HousesDemoDataLoader(IDatabaseService dbService, ApplicationSettings appSettings, DemoDataManager demoDataManager,
            HousesDataLoader housesDataLoader)
        {
            mDbService = dbService;
            mAppSettings = appSettings;

            mDemoDataManager = demoDataManager;
            mHousesDataLoader = housesDataLoader;

            mErrorHelper = new Error.HousesErrorHelper();
        }

        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            var taskResults = new Dictionary<string, Task>();

            MilezoEventArgs eventArgs;
            try
            {
                // All four sets are read with the same locale before any database unit of work is
                // opened, so a read or deserialization failure leaves the database untouched.
                var locale = LocaleHelper.CurrentTwoLetterISOLanguageName;
                var cleaningActivities = mDemoDataManager.ReadJsonAs<IEnumerable<LocationCleaningResponseData>>(DemoDataJson.DEMO_LOCATION_CLEANING, locale);
                var cleaningDrinkingSystemActivites = mDemoDataManager.ReadJsonAs<IEnumerable<LocationCleaningDrinkingSystemResponseData>>(DemoDataJson.DEMO_LOCATION_CLEANING_DRINKING_SYSTEM, locale);
                var disinfectionActivities = mDemoDataManager.ReadJsonAs<IEnumerable<LocationDisinfectionResponseData>>(DemoDataJson.DEMO_LOCATION_DISINFECTION, locale);
                var pestControlActivities = mDemoDataManager.ReadJsonAs<IEnumerable<LocationPestControlResponseData>>(DemoDataJson.DEMO_LOCATION_PESTCONTROL, locale);

                // One unit of work covers all four inserts. Commit is reached only if every insert
                // succeeds.
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    InsertCleaningActivities(writableDb, cleaningActivities);
                    InsertCleaningDrinkingSystemActivites(writableDb, cleaningDrinkingSystemActivites);
                    InsertDisinfectionActivities(writableDb, disinfectionActivities);
                    InsertPestControlActivities(writableDb, pestControlActivities);

                    // An event args instance without error info marks success. It is assigned
                    // before Commit, but if Commit throws, the catch overwrites it.
                    eventArgs = new MilezoEventArgs();
                    writableDb.Commit();
                }
            }
            catch (Exception e)
            {
                D.LogW(e.ToString());
                // Every failure is mapped to the same SQL_INSERT_ERROR of type REMOVABLE, whether
                // it came from reading JSON, parsing the user id or inserting. This includes
                // failures that are not SQL at all, and the full exception text is logged first.
                eventArgs = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(CoreErrorCode.SQL_INSERT_ERROR, MobErrorType.REMOVABLE));
            }

            // All work runs synchronously, so the stored task is already completed when Load
            // returns.
            taskResults.Add(typeof(HousesDemoDataLoader).Name, Task.FromResult(eventArgs));
            // Dictionary.Add throws ArgumentException if this key is already present, so calling
            // Load twice with the same results dictionary throws after the inserts have run.
            results.Add(typeof(HousesDemoDataLoader).Name, eventArgs);

            return Task.FromResult(taskResults);
        }

        private void InsertCleaningActivities(DatabaseUnitOfWork writableDb, IEnumerable<LocationCleaningResponseData> responseData)
        {
            if (responseData != null)
            {
                // ToList materializes the models once, so the CreatedBy and ModifiedBy values set
                // below stay on the same objects that are inserted. A lazy Select would create
                // fresh models on each enumeration.
                var demoData = responseData.Select(x => x.ToModel()).ToList();
                foreach (var data in demoData)
                {
                    // Guid.Parse throws on a null or non-GUID UserId, and Load's catch turns that
                    // into the insert error.
                    data.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    data.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                // The identical list is inserted into both the regular and the merged database, so
                // both hold the same demo rows.
                writableDb.Db.Connection.InsertAll(demoData, true);
                writableDb.MergedDb.Connection.InsertAll(demoData, true);
            }
        }

        /// <summary>
        /// Same steps as InsertCleaningActivities, for drinking-system cleanings. A null set is
        /// skipped.
        /// </summary>
        private void InsertCleaningDrinkingSystemActivites(DatabaseUnitOfWork writableDb, IEnumerable<LocationCleaningDrinkingSystemResponseData> responseData)
        {
            if (responseData != null)
            {
                var demoData = responseData.Select(x => x.ToModel()).ToList();
                foreach (var data in demoData)
                {
                    data.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    data.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(demoData, true);
                writableDb.MergedDb.Connection.InsertAll(demoData, true);
            }
        }

        /// <summary>
        /// Same steps as InsertCleaningActivities, for disinfections. A null set is skipped.
        /// </summary>
        private void InsertDisinfectionActivities(DatabaseUnitOfWork writableDb, IEnumerable<LocationDisinfectionResponseData> responseData)
        {
            if (responseData != null)
            {
                var demoData = responseData.Select(x => x.ToModel()).ToList();
                foreach (var data in demoData)
                {
                    data.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    data.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(demoData, true);
                writableDb.MergedDb.Connection.InsertAll(demoData, true);
            }
        }

        /// <summary>
        /// Same steps as InsertCleaningActivities, for pest controls. A null set is skipped.
        /// </summary>
        private void InsertPestControlActivities(DatabaseUnitOfWork writableDb, IEnumerable<LocationPestControlResponseData> responseData)
        {
            if (responseData != null)
            {
                var demoData = responseData.Select(x => x.ToModel()).ToList();
                foreach (var data in demoData)
                {
                    data.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    data.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(demoData, true);
                writableDb.MergedDb.Connection.InsertAll(demoData, true);
            }
        }

        /// <summary>
        /// Removes nothing itself. The unit of work is passed on unchanged, and the caller remains
        /// responsible for committing it.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // Unload activities from the configuration loader
            mHousesDataLoader.Unload(writableDb);
        }
    }
}
