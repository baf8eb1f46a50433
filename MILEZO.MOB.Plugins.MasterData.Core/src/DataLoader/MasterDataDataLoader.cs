/*
 * Refreshes farm-scoped reference data through eighteen API managers and clears the same data from
 * local storage on unload. The constructor stores the managers and application settings, then sets
 * IsDataLoadingState on each manager. Load reads the selected farm from settings and starts one
 * GetUpdatedData request per manager, all sharing one cancellation token. It returns the running
 * tasks keyed by each manager's runtime type name, and as each request finishes its result is
 * written under that same key into the caller's results dictionary. Unload deletes the eighteen
 * matching entity types, first from the main database and then from the merged one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Masterdata.Oils;
using MILEZO.MOB.Data.Masterdata.OilSuppliers;
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Masterdata.GasServices;
using MILEZO.MOB.Data.Masterdata.PowerServices;
using MILEZO.MOB.Data.Masterdata.WaterServices;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Masterdata.InternetServices;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.MasterData.Core.DataLoader
{
    /// <summary>
    /// Holds only the injected references, so Load can be called more than once; each call writes
    /// into whatever results dictionary it is given.
    /// </summary>
    public class MasterDataDataLoader : IDataLoader
    {
        /// <summary>
        /// There is one manager per category. Each manager supplies both its dictionary key (its
        /// runtime type name) and its GetUpdatedData request in Load. A new category needs a field,
        /// a constructor parameter, a block in Load and a DeleteAll call in each half of Unload.
        /// </summary>
        private readonly ComponentApiManager mComponentApiManager;
        private readonly AnimalCatcherApiManager mAnimalCatcherApiManager;
        private readonly AnimalSupplierApiManager mAnimalSupplierApiManager;
        private readonly FeedSupplierApiManager mFeedSupplierApiManager;
        private readonly VaccineApiManager mVaccineApiManager;
        private readonly MedicamentApiManager mMedicamentApiManager;
        private readonly CleaningSubstanceApiManager mCleaningSubstanceApiManager;
        private readonly VeterinarianApiManager mVeterinarianApiManager;
        private readonly ServiceProviderApiManager mServiceProviderApiManager;
        private readonly OilApiManager mOilApiManager;
        private readonly OilSupplierApiManager mOilSupplierApiManager;
        private readonly PesticideApiManager mPesticideApiManager;
        private readonly GasServiceApiManager mGasServiceApiManager;
        private readonly PowerServiceApiManager mPowerServiceApiManager;
        private readonly WaterServiceApiManager mWaterServiceApiManager;
        private readonly DisinfectantApiManager mDisinfectantApiManager;
        private readonly InternetServiceApiManager mInternetServiceApiManager;
        private readonly SupplierApiManager mSupplierApiManager;
        
        /// <summary>
        /// Only SelectedFarm is used, and it is read inside Load rather than stored at
        /// construction. A farm change therefore applies on the next Load without rebuilding this
        /// loader.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        
        /// <summary>
        /// Dependencies are stored as given, without null checks. A null manager fails here at its
        /// IsDataLoadingState assignment, while a null settings object fails only later, when Load
        /// reads SelectedFarm.
        /// </summary>
        public MasterDataDataLoader(ComponentApiManager componentApiManager,
            AnimalCatcherApiManager animalCatcherApiManager,
            AnimalSupplierApiManager animalSupplierApiManager,
            FeedSupplierApiManager feedSupplierApiManager,
            VaccineApiManager vaccineApiManager,
            MedicamentApiManager medicamentApiManager,
            CleaningSubstanceApiManager cleaningSubstanceApiManager,
            VeterinarianApiManager veterinarianApiManager,
            ServiceProviderApiManager serviceProviderApiManager,
            OilApiManager oilApiManager,
            OilSupplierApiManager oilSupplierApiManager,
            PesticideApiManager pesticideApiManager,
            GasServiceApiManager gasServiceApiManager,
            PowerServiceApiManager powerServiceApiManager,
            WaterServiceApiManager waterServiceApiManager,
            DisinfectantApiManager disinfectantApiManager,
            InternetServiceApiManager internetServiceApiManager,
            SupplierApiManager supplierApiManager,
            ApplicationSettings appSettings)
        {
            mComponentApiManager = componentApiManager;
            mAnimalCatcherApiManager = animalCatcherApiManager;
            mAnimalSupplierApiManager = animalSupplierApiManager;
            mFeedSupplierApiManager = feedSupplierApiManager;
            mVaccineApiManager = vaccineApiManager;
            mMedicamentApiManager = medicamentApiManager;
            mCleaningSubstanceApiManager = cleaningSubstanceApiManager;
            mVeterinarianApiManager = veterinarianApiManager;
            mServiceProviderApiManager = serviceProviderApiManager;
            mOilApiManager = oilApiManager;
            mOilSupplierApiManager = oilSupplierApiManager;
            mPesticideApiManager = pesticideApiManager;
            mGasServiceApiManager = gasServiceApiManager;
            mPowerServiceApiManager = powerServiceApiManager;
            mWaterServiceApiManager = waterServiceApiManager;
            mDisinfectantApiManager = disinfectantApiManager;
            mInternetServiceApiManager = internetServiceApiManager;
            mSupplierApiManager = supplierApiManager;
            
            mAppSettings = appSettings;

            // Each manager is flagged once, at construction, and nothing in this class clears the
            // flag. It stays set on these instances for as long as they live, including for any
            // other holder of the same instances.
            mComponentApiManager.IsDataLoadingState = true;
            mAnimalCatcherApiManager.IsDataLoadingState = true;
            mAnimalSupplierApiManager.IsDataLoadingState = true;
            mFeedSupplierApiManager.IsDataLoadingState = true;
            mVaccineApiManager.IsDataLoadingState = true;
            mMedicamentApiManager.IsDataLoadingState = true;
            mCleaningSubstanceApiManager.IsDataLoadingState = true;
            mVeterinarianApiManager.IsDataLoadingState = true;
            mServiceProviderApiManager.IsDataLoadingState = true;
            mOilApiManager.IsDataLoadingState = true;
            mOilSupplierApiManager.IsDataLoadingState = true;
            mPesticideApiManager.IsDataLoadingState = true;
            mGasServiceApiManager.IsDataLoadingState = true;
            mPowerServiceApiManager.IsDataLoadingState = true;
            mWaterServiceApiManager.IsDataLoadingState = true;
            mDisinfectantApiManager.IsDataLoadingState = true;
            mInternetServiceApiManager.IsDataLoadingState = true;
            mSupplierApiManager.IsDataLoadingState = true;
        }

        /// <summary>
        /// All requests are started synchronously before returning, and the outer Task is already
        /// completed. Callers must await the inner tasks in the returned map to know when data has
        /// arrived. Of cts, only its token is passed on, so cancelling cts is the way to stop
        /// outstanding requests. The isFirstTime argument does not change anything in this method.
        /// </summary>
        public Task<Dictionary<string, Task>> Load(Dictionary<string, MilezoEventArgs> results, bool isFirstTime, CancellationTokenSource cts)
        {
            // Stays empty when no valid farm is selected. In that case the caller receives an
            // empty map and results is left untouched.
            var tasks = new Dictionary<string, Task>();
            
            // A farm counts as selected only when SelectedFarm parses as a GUID other than the
            // all-zero one; null or malformed text skips every request. The parsed farmId is only
            // used for this check, and the original string is what each manager receives.
            if (Guid.TryParse(mAppSettings.SelectedFarm, out Guid farmId) && farmId != Guid.Empty)
            {
                // The key is the full name of the manager's runtime type, so the same string
                // identifies this category in both the returned map and results.
                var componentKey = mComponentApiManager.GetType().FullName;
                // The request starts at once. ContinueWith with no options runs the lambda once
                // the request ends, whether it completed, faulted or was cancelled.
                var componentTask = mComponentApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    // The lock is required because continuations of the eighteen requests can run
                    // at the same time and Dictionary is not thread-safe. Other code reading
                    // results while requests are outstanding has to lock on the same object. Add
                    // throws on an existing key, so results must not already contain this
                    // manager's type name.
                    if (task.IsCompleted)
                        lock (results) results.Add(componentKey, task.Result);
                });
                // The map stores the continuation, not the raw request, so a caller awaiting it
                // resumes only after the lambda above has run.
                tasks.Add(componentKey, componentTask);
                // Every following block repeats the component pattern: its own key, the same farm
                // string and token, a locked Add into results, and the continuation stored under
                // the key.
                var animalCatcherKey = mAnimalCatcherApiManager.GetType().FullName;
                var animalCatcherTask = mAnimalCatcherApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(animalCatcherKey, task.Result);
                });
                tasks.Add(animalCatcherKey, animalCatcherTask);
                var animalSupplierKey = mAnimalSupplierApiManager.GetType().FullName;
                var animalSupplierTask = mAnimalSupplierApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(animalSupplierKey, task.Result);
                });
                tasks.Add(animalSupplierKey, animalSupplierTask);
                // The requests are not chained, so all eighteen are in flight together and their
                // entries land in results in whatever order they finish.
                var feedSupplierKey = mFeedSupplierApiManager.GetType().FullName;
                var feedSupplierTask = mFeedSupplierApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(feedSupplierKey, task.Result);
                });
                tasks.Add(feedSupplierKey, feedSupplierTask);
                var vaccineKey = mVaccineApiManager.GetType().FullName;
                var vaccineTask = mVaccineApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(vaccineKey, task.Result);
                });
                tasks.Add(vaccineKey, vaccineTask);
                var medicamentKey = mMedicamentApiManager.GetType().FullName;
                var medicamentTask = mMedicamentApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(medicamentKey, task.Result);
                });
                tasks.Add(medicamentKey, medicamentTask);
                var cleaningSubstanceKey = mCleaningSubstanceApiManager.GetType().FullName;
                var cleaningSubstanceTask = mCleaningSubstanceApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(cleaningSubstanceKey, task.Result);
                });
                tasks.Add(cleaningSubstanceKey, cleaningSubstanceTask);
                var veterinarianKey = mVeterinarianApiManager.GetType().FullName;
                var veterinarianTask = mVeterinarianApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(veterinarianKey, task.Result);
                });
                tasks.Add(veterinarianKey, veterinarianTask);
                var serviceProviderKey = mServiceProviderApiManager.GetType().FullName;
                var serviceProviderTask = mServiceProviderApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(serviceProviderKey, task.Result);
                });
                tasks.Add(serviceProviderKey, serviceProviderTask);
                // Separate fields, separate requests and separate keys. Nothing here shares data
                // between the oil and oil supplier categories.
                var oilKey = mOilApiManager.GetType().FullName;
                var oilTask = mOilApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(oilKey, task.Result);
                });
                tasks.Add(oilKey, oilTask);
                var oilSupplierKey = mOilSupplierApiManager.GetType().FullName;
                var oilSupplierTask = mOilSupplierApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(oilSupplierKey, task.Result);
                });
                tasks.Add(oilSupplierKey, oilSupplierTask);
                var pesticideKey = mPesticideApiManager.GetType().FullName;
                var pesticideTask = mPesticideApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(pesticideKey, task.Result);
                });
                tasks.Add(pesticideKey, pesticideTask);
                var gasServiceKey = mGasServiceApiManager.GetType().FullName;
                var gasServiceTask = mGasServiceApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(gasServiceKey, task.Result);
                });
                tasks.Add(gasServiceKey, gasServiceTask);
                var powerServiceKey = mPowerServiceApiManager.GetType().FullName;
                var powerServiceTask = mPowerServiceApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(powerServiceKey, task.Result);
                });
                tasks.Add(powerServiceKey, powerServiceTask);
                // As with the others, this call receives SelectedFarm read from settings at this
                // point rather than a value captured once at the top of Load.
                var waterServiceKey = mWaterServiceApiManager.GetType().FullName;
                var waterServiceTask = mWaterServiceApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(waterServiceKey, task.Result);
                });
                tasks.Add(waterServiceKey, waterServiceTask);
                var disinfectantKey = mDisinfectantApiManager.GetType().FullName;
                var disinfectantTask = mDisinfectantApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(disinfectantKey, task.Result);
                });
                tasks.Add(disinfectantKey, disinfectantTask);
                var internetServiceKey = mInternetServiceApiManager.GetType().FullName;
                var internetServiceTask = mInternetServiceApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(internetServiceKey, task.Result);
                });
                tasks.Add(internetServiceKey, internetServiceTask);
                // This is the last block. When Load returns with a valid farm, the map holds
                // eighteen entries, one per manager field.
                var supplierKey = mSupplierApiManager.GetType().FullName;
                var supplierTask = mSupplierApiManager.GetUpdatedData(mAppSettings.SelectedFarm, cts.Token).ContinueWith(task => 
                {
                    if (task.IsCompleted)
                        lock (results) results.Add(supplierKey, task.Result);
                });
                tasks.Add(supplierKey, supplierTask);
            }
            // The map is complete before this line runs. Task.FromResult only wraps it to match
            // the Task-returning signature, so awaiting the outer task never waits on any request.
            return Task.FromResult(tasks);
        }

        /// <summary>
        /// Runs synchronously on the caller's thread and only removes rows; it does not touch the
        /// managers or their loading flag. If one DeleteAll throws, none of the deletes after it
        /// run, including all of the merged-database ones.
        /// </summary>
        public void Unload(DatabaseUnitOfWork writableDb)
        {
            //Delete masterdata from database
            writableDb.Db.Connection.DeleteAll<Component>();
            // The types appear in the same order as the managers in Load, which makes the lists
            // easy to check against each other when a category is added or removed.
            writableDb.Db.Connection.DeleteAll<AnimalCatcher>();
            writableDb.Db.Connection.DeleteAll<AnimalSupplier>();
            writableDb.Db.Connection.DeleteAll<FeedSupplier>();
            writableDb.Db.Connection.DeleteAll<Vaccine>();
            writableDb.Db.Connection.DeleteAll<Medicament>();
            writableDb.Db.Connection.DeleteAll<CleaningSubstance>();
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
            
            //Delete masterdata from merged database
            writableDb.MergedDb.Connection.DeleteAll<Component>();
            // Repeats the same eighteen types as the block above against MergedDb. After a
            // successful Unload, neither connection keeps rows of these master-data types.
            writableDb.MergedDb.Connection.DeleteAll<AnimalCatcher>();
            writableDb.MergedDb.Connection.DeleteAll<AnimalSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<FeedSupplier>();
            writableDb.MergedDb.Connection.DeleteAll<Vaccine>();
            writableDb.MergedDb.Connection.DeleteAll<Medicament>();
            writableDb.MergedDb.Connection.DeleteAll<CleaningSubstance>();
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
