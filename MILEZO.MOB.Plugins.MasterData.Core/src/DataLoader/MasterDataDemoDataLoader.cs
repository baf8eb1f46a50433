/*
 * Seeds the master-data tables with demo records and can remove them again. Load reads eighteen
 * JSON datasets through the demo data manager, all with the current language code. It then opens
 * one writable unit of work and hands each dataset to a private insert helper. Each helper maps
 * the items to models, stamps the configured user id as creator and modifier, and writes the same
 * list to both the Db and the MergedDb connections; a single commit follows the last helper. An
 * exception while reading or writing becomes an error result, published under the loader's class
 * name, and Unload clears the same eighteen model types from both connections inside a unit of
 * work the caller supplies.
 */
using MILEZO.MOB.Api.Masterdata.AnimalCatcher;
using MILEZO.MOB.Api.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Api.Masterdata.CleaningSubstances;
using MILEZO.MOB.Api.Masterdata.Components;
using MILEZO.MOB.Api.Masterdata.Disinfectants;
using MILEZO.MOB.Api.Masterdata.FeedSuppliers;
using MILEZO.MOB.Api.Masterdata.GasServices;
using MILEZO.MOB.Api.Masterdata.InternetServices;
using MILEZO.MOB.Api.Masterdata.Medicaments;
using MILEZO.MOB.Api.Masterdata.Oils;
using MILEZO.MOB.Api.Masterdata.OilSuppliers;
using MILEZO.MOB.Api.Masterdata.Pesticides;
using MILEZO.MOB.Api.Masterdata.PowerServices;
using MILEZO.MOB.Api.Masterdata.ServiceProviders;
using MILEZO.MOB.Api.Masterdata.Suppliers;
using MILEZO.MOB.Api.Masterdata.Vaccines;
using MILEZO.MOB.Api.Masterdata.Veterinarians;
using MILEZO.MOB.Api.Masterdata.WaterServices;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Core.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.GasServices;
using MILEZO.MOB.Data.Masterdata.InternetServices;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Masterdata.OilSuppliers;
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Masterdata.PowerServices;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Masterdata.WaterServices;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.MasterData.Core.Error;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.MasterData.Core.DataLoader
{
    /// <summary>
    /// Demo-data loader for the master-data plugin; its insert helpers and Unload cover the same
    /// eighteen model types, so a type added to one must be added to the other.
    /// </summary>
    public class MasterDataDemoDataLoader : IDemoDataLoader
    {
        /// <summary>
        /// Source of the writable unit of work that Load opens and commits.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Supplies UserId, which every insert helper parses into a Guid for the audit fields.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Reads the demo JSON files named by the DemoDataJson keys.
        /// </summary>
        private readonly DemoDataManager mDemoDataManager;
        /// <summary>
        /// Built here rather than injected; used only to build the error info when Load catches an
        /// exception.
        /// </summary>
        private readonly MasterdataErrorHelper mErrorHelper;

        /// <summary>
        /// Only the error helper is created locally; the other three dependencies are stored as
        /// given.
        /// </summary>
        public MasterDataDemoDataLoader(IDatabaseService dbService, ApplicationSettings appSettings, DemoDataManager demoDataManager)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mDemoDataManager = demoDataManager;
            mErrorHelper = new MasterdataErrorHelper();
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task. The inner dictionary holds one
        /// entry, whose task is also already completed with the same result object written into
        /// results. Because results.Add sits outside the try block, passing a results dictionary
        /// that already contains the key "MasterDataDemoDataLoader" throws an ArgumentException to
        /// the caller instead of producing an error result.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            // Keyed by loader name; this loader adds only its own entry.
            var inner = new Dictionary<string, Task>();
            // Assigned on both the success and the failure path, so it is always set before being
            // published.
            MilezoEventArgs result;
            try
            {
                // Read once so that all eighteen datasets are requested for the same language,
                // even if the locale changes while the files are read.
                var languageCode = LocaleHelper.CurrentTwoLetterISOLanguageName;

                // All files are read before any database work begins, so a read failure jumps to
                // the catch block without opening a unit of work. A null result for a dataset is
                // tolerated later, because each insert helper skips null input.
                var animalCatcherResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<AnimalCatcherResponseData>>(DemoDataJson.DEMO_ANIMAL_CATCHER, languageCode);
                var animalSupplierResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<AnimalSupplierResponseData>>(DemoDataJson.DEMO_ANIMAL_SUPPLIER, languageCode);
                var cleaningSubstanceResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<CleaningSubstanceResponseData>>(DemoDataJson.DEMO_CLEANING_SUBSTANCE, languageCode);
                var componentResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<ComponentResponseData>>(DemoDataJson.DEMO_COMPONENT, languageCode);
                var feedSupplierResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<FeedSupplierResponseData>>(DemoDataJson.DEMO_FEED_SUPPLIER, languageCode);
                var medicamentResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<MedicamentResponseData>>(DemoDataJson.DEMO_MEDICAMENT, languageCode);
                var vaccineResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<VaccineResponseData>>(DemoDataJson.DEMO_VACCINE, languageCode);
                var veterinarianResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<VeterinarianResponseData>>(DemoDataJson.DEMO_VETERINARIAN, languageCode);
                var serviceProviderResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<ServiceProviderResponseData>>(DemoDataJson.DEMO_SERVICE_PROVIDER, languageCode);
                var oilResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<OilResponseData>>(DemoDataJson.DEMO_OIL, languageCode);
                var oilSupplierResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<OilSupplierResponseData>>(DemoDataJson.DEMO_OIL_SUPPLIER, languageCode);
                var pesticideResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<PesticideResponseData>>(DemoDataJson.DEMO_PESTICIDE, languageCode);
                var gasServiceResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<GasServiceResponseData>>(DemoDataJson.DEMO_GAS_SERVICE, languageCode);
                var powerServiceResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<PowerServiceResponseData>>(DemoDataJson.DEMO_POWER_SERVICE, languageCode);
                var waterServiceResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<WaterServiceResponseData>>(DemoDataJson.DEMO_WATER_SERVICE, languageCode);
                var disinfectantResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<DisinfectantResponseData>>(DemoDataJson.DEMO_DISINFECTANT, languageCode);
                var internetServiceResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<InternetServiceResponseData>>(DemoDataJson.DEMO_INTERNET_SERVICE, languageCode);
                var supplierResponseData = mDemoDataManager.ReadJsonAs<IEnumerable<SupplierResponseData>>(DemoDataJson.DEMO_SUPPLIER, languageCode);

                // The argument true is passed unchanged to CreateWritable. If any insert throws,
                // Commit below is skipped, and the using block still disposes the unit of work
                // before the catch block runs.
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // The inserts run in the same order as the reads. No helper depends on
                    // another's output, so the order only decides which table is written first
                    // before a failure stops the sequence.
                    InsertAnimalCatchers(writableDb, animalCatcherResponseData);
                    InsertAnimalSuppliers(writableDb, animalSupplierResponseData);
                    InsertCleaningSubstances(writableDb, cleaningSubstanceResponseData);
                    InsertComponents(writableDb, componentResponseData);
                    InsertFeedSuppliers(writableDb, feedSupplierResponseData);
                    InsertMedicaments(writableDb, medicamentResponseData);
                    InsertVaccines(writableDb, vaccineResponseData);
                    InsertVeterinarians(writableDb, veterinarianResponseData);
                    InsertServiceProviders(writableDb, serviceProviderResponseData);
                    InsertOils(writableDb, oilResponseData);
                    InsertOilSuppliers(writableDb, oilSupplierResponseData);
                    InsertPesticides(writableDb, pesticideResponseData);
                    InsertGasServices(writableDb, gasServiceResponseData);
                    InsertPowerServices(writableDb, powerServiceResponseData);
                    InsertWaterServices(writableDb, waterServiceResponseData);
                    InsertDisinfectants(writableDb, disinfectantResponseData);
                    InsertInternetServices(writableDb, internetServiceResponseData);
                    InsertSuppliers(writableDb, supplierResponseData);

                    // The one commit for all thirty-six insert calls (eighteen types, two
                    // connections each), reached only if every helper returned normally.
                    writableDb.Commit();
                }

                // An argument-less MilezoEventArgs is how success is reported to the caller.
                result = new MilezoEventArgs();
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, is logged as a warning; the
                // caller only receives the generic error code below.
                D.LogW(e.ToString());
                // Every caught exception is reported as the same CoreErrorCode.ExceptionGeneral
                // with MobErrorType.Error, whether it came from reading a file, parsing the user
                // id or inserting rows.
                result = new MilezoEventArgs(mErrorHelper.GetMobErrorInfo<CoreErrorCode>(CoreErrorCode.ExceptionGeneral, MobErrorType.Error));
            }

            // nameof yields the string "MasterDataDemoDataLoader", which is the key used in both
            // dictionaries.
            inner.Add(nameof(MasterDataDemoDataLoader), Task.FromResult(result));
            // The same result instance is stored here and wrapped in the inner task, so both views
            // report an identical outcome.
            results.Add(nameof(MasterDataDemoDataLoader), result);

            // Task.FromResult gives an already completed task; the caller can await it without any
            // asynchronous work taking place.
            return Task.FromResult(inner);
        }

        /// <summary>
        /// Converts each item with its ToModel method and stamps CreatedBy and ModifiedBy with the
        /// parsed UserId. It then inserts the whole list into Db and then into MergedDb. A null
        /// collection is skipped silently, and an empty one still reaches both InsertAll calls with
        /// an empty list.
        /// </summary>
        private void InsertAnimalCatchers(DatabaseUnitOfWork writableDb, IEnumerable<AnimalCatcherResponseData> responseData)
        {
            if (responseData != null)
            {
                // ToList materializes the mapping once, so the audit fields set below are on the
                // same objects that are inserted.
                List<AnimalCatcher> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    // Guid.Parse throws on a null or malformed UserId, which aborts the whole load
                    // through Load's catch block before either connection receives this batch.
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                // The Db insert comes first; if the MergedDb insert then fails, the exception
                // still skips the commit in Load.
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Same steps as the animal catcher helper, applied to animal suppliers: null input is
        /// skipped, and otherwise every model gets the parsed UserId and is written to both
        /// connections.
        /// </summary>
        private void InsertAnimalSuppliers(DatabaseUnitOfWork writableDb, IEnumerable<AnimalSupplierResponseData> responseData)
        {
            if (responseData != null)
            {
                List<AnimalSupplier> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    // UserId is parsed twice per item. A batch of 3 suppliers therefore makes 6
                    // Guid.Parse calls and ends with 3 rows inserted through each connection.
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles cleaning substances with the same map, stamp and double-insert sequence; the
        /// identical list instance goes to both connections.
        /// </summary>
        private void InsertCleaningSubstances(DatabaseUnitOfWork writableDb, IEnumerable<CleaningSubstanceResponseData> responseData)
        {
            if (responseData != null)
            {
                List<CleaningSubstance> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                // Both connections belong to the one unit of work that Load commits once at the
                // end.
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles components. A failure here leaves the earlier helpers' inserts uncommitted,
        /// because Load reaches Commit only after all eighteen helpers return.
        /// </summary>
        private void InsertComponents(DatabaseUnitOfWork writableDb, IEnumerable<ComponentResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Component> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles feed suppliers in the same way. Null input means no insert call at all rather
        /// than an empty insert.
        /// </summary>
        private void InsertFeedSuppliers(DatabaseUnitOfWork writableDb, IEnumerable<FeedSupplierResponseData> responseData)
        {
            if (responseData != null)
            {
                List<FeedSupplier> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles medicaments: each item is mapped by ToModel, and every model receives the same
        /// creator and modifier id.
        /// </summary>
        private void InsertMedicaments(DatabaseUnitOfWork writableDb, IEnumerable<MedicamentResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Medicament> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles vaccines. CreatedBy and ModifiedBy end up equal because both are parsed from the
        /// same setting.
        /// </summary>
        private void InsertVaccines(DatabaseUnitOfWork writableDb, IEnumerable<VaccineResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Vaccine> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles veterinarians with the shared pattern: the list is materialized, stamped and
        /// inserted into Db, then into MergedDb.
        /// </summary>
        private void InsertVeterinarians(DatabaseUnitOfWork writableDb, IEnumerable<VeterinarianResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Veterinarian> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles service providers. A malformed UserId would already have failed in the first
        /// helper that had data, so this stage only fails on it if every earlier dataset was null
        /// or empty.
        /// </summary>
        private void InsertServiceProviders(DatabaseUnitOfWork writableDb, IEnumerable<ServiceProviderResponseData> responseData)
        {
            if (responseData != null)
            {
                List<ServiceProvider> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles oils by converting each response item to an Oil model before stamping and
        /// inserting it.
        /// </summary>
        private void InsertOils(DatabaseUnitOfWork writableDb, IEnumerable<OilResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Oil> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles oil suppliers. Like every helper, it takes the caller's unit of work and neither
        /// commits nor disposes it.
        /// </summary>
        private void InsertOilSuppliers(DatabaseUnitOfWork writableDb, IEnumerable<OilSupplierResponseData> responseData)
        {
            if (responseData != null)
            {
                List<OilSupplier> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles pesticides. The stamping loop runs over the materialized list, so nothing is
        /// re-mapped between the two InsertAll calls.
        /// </summary>
        private void InsertPesticides(DatabaseUnitOfWork writableDb, IEnumerable<PesticideResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Pesticide> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles gas services with the same null check, stamping loop and double insert.
        /// </summary>
        private void InsertGasServices(DatabaseUnitOfWork writableDb, IEnumerable<GasServiceResponseData> responseData)
        {
            if (responseData != null)
            {
                List<GasService> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles power services; an empty dataset produces no parse calls and two inserts of an
        /// empty list.
        /// </summary>
        private void InsertPowerServices(DatabaseUnitOfWork writableDb, IEnumerable<PowerServiceResponseData> responseData)
        {
            if (responseData != null)
            {
                List<PowerService> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles water services, mirroring the other helpers so that Unload's WaterService
        /// deletes cover what was written here.
        /// </summary>
        private void InsertWaterServices(DatabaseUnitOfWork writableDb, IEnumerable<WaterServiceResponseData> responseData)
        {
            if (responseData != null)
            {
                List<WaterService> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles disinfectants. The rows are written to both connections, matching the two
        /// deletes for this type in Unload.
        /// </summary>
        private void InsertDisinfectants(DatabaseUnitOfWork writableDb, IEnumerable<DisinfectantResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Disinfectant> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles internet services: mapped, stamped with the configured user, then inserted into
        /// Db and MergedDb.
        /// </summary>
        private void InsertInternetServices(DatabaseUnitOfWork writableDb, IEnumerable<InternetServiceResponseData> responseData)
        {
            if (responseData != null)
            {
                List<InternetService> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Handles suppliers, the last dataset Load writes before it commits.
        /// </summary>
        private void InsertSuppliers(DatabaseUnitOfWork writableDb, IEnumerable<SupplierResponseData> responseData)
        {
            if (responseData != null)
            {
                List<Supplier> data = responseData.Select(x => x.ToModel()).ToList();
                foreach (var item in data)
                {
                    item.CreatedBy = Guid.Parse(mAppSettings.UserId);
                    item.ModifiedBy = Guid.Parse(mAppSettings.UserId);
                }
                writableDb.Db.Connection.InsertAll(data);
                writableDb.MergedDb.Connection.InsertAll(data);
            }
        }

        /// <summary>
        /// Calls DeleteAll for the same eighteen model types that Load writes, first on Db and then
        /// on MergedDb. It works inside the unit of work passed in and neither commits nor disposes
        /// it, so the caller decides whether the deletions persist. No filter is applied, so rows
        /// of these types are deleted whether or not they came from demo data.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            // The Db deletions come first; if one throws, none of the MergedDb deletions below are
            // attempted.
            writableDb.Db.Connection.DeleteAll<AnimalCatcher>();
            writableDb.Db.Connection.DeleteAll<AnimalSupplier>();
            writableDb.Db.Connection.DeleteAll<CleaningSubstance>();
            writableDb.Db.Connection.DeleteAll<Component>();
            writableDb.Db.Connection.DeleteAll<FeedSupplier>();
            writableDb.Db.Connection.DeleteAll<Medicament>();
            writableDb.Db.Connection.DeleteAll<Vaccine>();
            writableDb.Db.Connection.DeleteAll<Veterinarian>();
            writableDb.Db.Connection.DeleteAll<ServiceProvider>();
            writableDb.Db.Connection.DeleteAll<Oil>();
            writableDb.Db.Connection.DeleteAll<OilSupplier>();
            writableDb.Db.Connection.DeleteAll<Pesticide>();
            writableDb.Db.Connection.DeleteAll<GasService>();
            writableDb.Db.Connection.DeleteAll<PowerService>();
            writableDb.Db.Connection.DeleteAll<WaterService>();
            writableDb.Db.Connection.DeleteAll<Disinfectant>();
            writableDb.Db.Connection.DeleteAll<InternetService>();
            writableDb.Db.Connection.DeleteAll<Supplier>();
            // Same eighteen types, in the same order, on the merged connection, matching the
            // second InsertAll in each helper.
            writableDb.MergedDb.Connection.DeleteAll<AnimalCatcher>();
            writableDb.MergedDb.Connection.DeleteAll<AnimalSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<CleaningSubstance>();
            writableDb.MergedDb.Connection.DeleteAll<Component>();
            writableDb.MergedDb.Connection.DeleteAll<FeedSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<Medicament>();
            writableDb.MergedDb.Connection.DeleteAll<Vaccine>();
            writableDb.MergedDb.Connection.DeleteAll<Veterinarian>();
            writableDb.MergedDb.Connection.DeleteAll<ServiceProvider>();
            writableDb.MergedDb.Connection.DeleteAll<Oil>();
            writableDb.MergedDb.Connection.DeleteAll<OilSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<Pesticide>();
            writableDb.MergedDb.Connection.DeleteAll<GasService>();
            writableDb.MergedDb.Connection.DeleteAll<PowerService>();
            writableDb.MergedDb.Connection.DeleteAll<WaterService>();
            writableDb.MergedDb.Connection.DeleteAll<Disinfectant>();
            writableDb.MergedDb.Connection.DeleteAll<InternetService>();
            writableDb.MergedDb.Connection.DeleteAll<Supplier>();
        }
    }
}
