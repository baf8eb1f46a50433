/*
 * Seeds the local databases with silo demo data and can remove it again. Load reads seven JSON
 * demo sets for the current language code: silos, cleanings, disinfections, feed deliveries, fill
 * levels, maintenances and locations. It converts each response item to its model and stamps the
 * current user as creator and modifier. Every list goes into both the Db and MergedDb connections
 * of one writable unit of work, with a single commit at the end. The outcome is reported through
 * one event-args object keyed by this class's name, and Unload deletes all rows of the same seven
 * entity types from both connections.
 */
using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using MILEZO.MOB.Api.Silo.Activities.Disinfections;
using MILEZO.MOB.Api.Silo.Activities.FeedDeliveries;
using MILEZO.MOB.Api.Silo.Activities.FillLevels;
using MILEZO.MOB.Api.Silo.Activities.Maintenances;
using MILEZO.MOB.Api.Silo.SiloLocations;
using MILEZO.MOB.Api.Silo.Silos;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Plugins.SiloMngt.Core.Error;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ModelSilo = MILEZO.MOB.Data.Silos.Silo;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.DataLoader
{
    public class SiloMngtDemoDataLoader : IDemoDataLoader
    {
        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly DemoDataManager mDemoDataManager;
        /// <summary>
        /// Built here rather than passed in, and used only to produce the error info when loading
        /// fails.
        /// </summary>
        private readonly SiloMngtErrorHelper mErrorHelper;

        public SiloMngtDemoDataLoader(IDatabaseService dbService, ApplicationSettings appSettings, DemoDataManager demoDataManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mDemoDataManager = demoDataManager;
            mErrorHelper = new SiloMngtErrorHelper();
        }

        /// <summary>
        /// Runs synchronously and returns tasks that are already complete. Exceptions from reading,
        /// converting or inserting are not thrown to the caller; they become an error args instead,
        /// which is still added to results.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            Dictionary<string, Task> lTasks = new Dictionary<string, Task>();
            MilezoEventArgs args;

            try
            {
                // The same two-letter language code is passed to all seven reads.
                var currentLangCode = LocaleHelper.CurrentTwoLetterISOLanguageName;
                // All seven files are read before the database is opened, so a read failure throws
                // before any write starts.
                var silosData = mDemoDataManager.ReadJsonAs<IEnumerable<SiloResponseData>>(DemoDataJson.DEMO_SILO, currentLangCode);
                var siloCleaningsData = mDemoDataManager.ReadJsonAs<IEnumerable<SiloCleaningResponseData>>(DemoDataJson.DEMO_SILO_CLEANING, currentLangCode);
                var siloDisinfectionsData = mDemoDataManager.ReadJsonAs<IEnumerable<SiloDisinfectionResponseData>>(DemoDataJson.DEMO_SILO_DISINFECTION, currentLangCode);
                var siloFeedDeliveriesData = mDemoDataManager.ReadJsonAs<IEnumerable<SiloFeedDeliveryResponseData>>(DemoDataJson.DEMO_SILO_FEED_DELIVERY, currentLangCode);
                var siloFillLevelsData = mDemoDataManager.ReadJsonAs<IEnumerable<SiloFillLevelResponseData>>(DemoDataJson.DEMO_SILO_FILL_LEVEL, currentLangCode);
                var siloMaintenancesData = mDemoDataManager.ReadJsonAs<IEnumerable<SiloMaintenanceResponseData>>(DemoDataJson.DEMO_SILO_MAINTENANCE, currentLangCode);
                var siloLocationsData = mDemoDataManager.ReadJsonAs<IEnumerable<SiloLocationResponseData>>(DemoDataJson.DEMO_SILO_LOCATION, currentLangCode);

                // One unit of work spans every insert, and Commit is reached only when all seven
                // inserts succeed. Any exception leaves the using block without reaching Commit.
                using (DatabaseUnitOfWork writableDb = mDbService.CreateWritable(true))
                {
                    // Silos go in first, and the order of tables here matches the deletion order
                    // in Unload.
                    InsertSilo(writableDb, silosData);
                    InsertSiloCleaning(writableDb, siloCleaningsData);
                    InsertSiloDisinfection(writableDb, siloDisinfectionsData);
                    InsertSiloFeedDeliveries(writableDb, siloFeedDeliveriesData);
                    InsertSiloFillLevels(writableDb, siloFillLevelsData);
                    InsertSiloMaintenances(writableDb, siloMaintenancesData);
                    InsertSiloLocations(writableDb, siloLocationsData);
                    writableDb.Commit();

                    // The args carries no error info here, unlike the one built in the catch
                    // branch.
                    args = new MilezoEventArgs();
                }
            }
            catch (Exception e)
            {
                D.LogW(e.ToString());
                // Whatever the cause, the caller sees only the CannotLoadDemoData code; the
                // exception text is passed to D.LogW, not returned.
                args = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo(CoreErrorCode.CannotLoadDemoData));
            }

            // Both the returned dictionary and the shared results use the class name as key. This
            // line is outside the try, so Dictionary.Add throws if results already holds that key.
            lTasks.Add(typeof(SiloMngtDemoDataLoader).Name, Task.FromResult(args));
            results.Add(typeof(SiloMngtDemoDataLoader).Name, args);

            return Task.FromResult(lTasks);
        }

        /// <summary>
        /// Pattern shared by all seven insert helpers: a null collection is skipped without error,
        /// while an empty one still reaches InsertAll with an empty list.
        /// </summary>
        private void InsertSilo(DatabaseUnitOfWork writableDb, IEnumerable<SiloResponseData> silosData)
        {
            if (null != silosData)
            {
                // ToList builds the models once. Without it, the Select would run again on each
                // enumeration, and InsertAll would get fresh models without the CreatedBy and
                // ModifiedBy values set below.
                IEnumerable<ModelSilo> siloList = silosData.Select(x => x.ToModel()).ToList();
                foreach (var silo in siloList)
                {
                    // Guid.Parse throws if UserId is null or not a GUID. That aborts the whole
                    // load through the catch in Load, and nothing is committed.
                    silo.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    silo.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                // The same model instances are passed to both connections, Db first and then
                // MergedDb.
                writableDb.Db.Connection.InsertAll(siloList);
                writableDb.MergedDb.Connection.InsertAll(siloList);
            }
        }

        private void InsertSiloCleaning(DatabaseUnitOfWork writableDb, IEnumerable<SiloCleaningResponseData> silosData)
        {
            if (null != silosData)
            {
                IEnumerable<SiloCleaning> siloCleaningList = silosData.Select(x => x.ToModel()).ToList();
                foreach (var siloCleaning in siloCleaningList)
                {
                    siloCleaning.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    siloCleaning.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(siloCleaningList);
                writableDb.MergedDb.Connection.InsertAll(siloCleaningList);
            }
        }

        private void InsertSiloDisinfection(DatabaseUnitOfWork writableDb, IEnumerable<SiloDisinfectionResponseData> silosData)
        {
            if (null != silosData)
            {
                IEnumerable<SiloDisinfection> siloDisinfectionList = silosData.Select(x => x.ToModel()).ToList();
                foreach (var siloDisinfection in siloDisinfectionList)
                {
                    siloDisinfection.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    siloDisinfection.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(siloDisinfectionList);
                writableDb.MergedDb.Connection.InsertAll(siloDisinfectionList);
            }
        }

        private void InsertSiloFeedDeliveries(DatabaseUnitOfWork writableDb, IEnumerable<SiloFeedDeliveryResponseData> siloFeedDeliveries)
        {
            if (null != siloFeedDeliveries)
            {
                IEnumerable<SiloFeedDelivery> siloFeedDeliveryList = siloFeedDeliveries.Select(x => x.ToModel()).ToList();
                foreach (var siloFeedDelivery in siloFeedDeliveryList)
                {
                    siloFeedDelivery.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    siloFeedDelivery.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(siloFeedDeliveryList);
                writableDb.MergedDb.Connection.InsertAll(siloFeedDeliveryList);
            }
        }

        private void InsertSiloFillLevels(DatabaseUnitOfWork writableDb, IEnumerable<SiloFillLevelResponseData> silosData)
        {
            if (null != silosData)
            {
                // Despite the feed-delivery variable names, these are SiloFillLevel models built
                // from fill-level data.
                IEnumerable<SiloFillLevel> siloFeedDeliveryList = silosData.Select(x => x.ToModel()).ToList();
                foreach (var siloFeedDelivery in siloFeedDeliveryList)
                {
                    siloFeedDelivery.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    siloFeedDelivery.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(siloFeedDeliveryList);
                writableDb.MergedDb.Connection.InsertAll(siloFeedDeliveryList);
            }
        }

        private void InsertSiloMaintenances(DatabaseUnitOfWork writableDb, IEnumerable<SiloMaintenanceResponseData> silosData)
        {
            if (null != silosData)
            {
                IEnumerable<SiloMaintenance> siloMaintenanceList = silosData.Select(x => x.ToModel()).ToList();
                foreach (var siloMaintenance in siloMaintenanceList)
                {
                    siloMaintenance.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    siloMaintenance.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(siloMaintenanceList);
                writableDb.MergedDb.Connection.InsertAll(siloMaintenanceList);
            }
        }

        private void InsertSiloLocations(DatabaseUnitOfWork writableDb, IEnumerable<SiloLocationResponseData> siloLocationsData)
        {
            if (null != siloLocationsData)
            {
                IEnumerable<SiloLocation> siloLocationsList = siloLocationsData.Select(x => x.ToModel()).ToList();
                foreach (var siloLocation in siloLocationsList)
                {
                    siloLocation.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    siloLocation.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }

                writableDb.Db.Connection.InsertAll(siloLocationsList);
                writableDb.MergedDb.Connection.InsertAll(siloLocationsList);
            }
        }

        /// <summary>
        /// Deletes every row of the seven seeded entity types, first in Db and then in MergedDb,
        /// with no filter for demo rows. It does not commit; the caller owns the unit of work and
        /// decides when to commit.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            writableDb.Db.Connection.DeleteAll<ModelSilo>();
            writableDb.Db.Connection.DeleteAll<SiloCleaning>();
            writableDb.Db.Connection.DeleteAll<SiloDisinfection>();
            writableDb.Db.Connection.DeleteAll<SiloFeedDelivery>();
            writableDb.Db.Connection.DeleteAll<SiloFillLevel>();
            writableDb.Db.Connection.DeleteAll<SiloMaintenance>();
            writableDb.Db.Connection.DeleteAll<SiloLocation>();

            writableDb.MergedDb.Connection.DeleteAll<ModelSilo>();
            writableDb.MergedDb.Connection.DeleteAll<SiloCleaning>();
            writableDb.MergedDb.Connection.DeleteAll<SiloDisinfection>();
            writableDb.MergedDb.Connection.DeleteAll<SiloFeedDelivery>();
            writableDb.MergedDb.Connection.DeleteAll<SiloFillLevel>();
            writableDb.MergedDb.Connection.DeleteAll<SiloMaintenance>();
            writableDb.MergedDb.Connection.DeleteAll<SiloLocation>();
        }
    }
}
