/*
 * Registers the farm-scoped master data resources for syncing, and clears a resource's local rows
 * when the sync base class asks for that. The constructor maps each resource id to the controller
 * type that syncs it. DeleteResourceData maps the same ids to the manager whose DeleteAll empties
 * that resource. Both places are keyed by the same literal strings, so a resource that is added,
 * renamed or removed in one place must also change in the other. Otherwise its data would sync but
 * never be cleared, or the other way round.
 */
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
using MILEZO.MOB.Data.Masterdata.PowerServices;
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Masterdata.Suppliers;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Masterdata.WaterServices;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.MasterData.Core.SyncChanges
{
    /// <summary>
    /// Managers are resolved from mContainer, which the base class holds, so every manager type
    /// used below must be registered in that container.
    /// </summary>
    public class MasterDataSyncChangesManager : BaseSyncChangesManager
    {
        /// <summary>
        /// Registers eighteen resources, one per line, all through AddFarmResource. The controller
        /// is passed as a type rather than as an instance.
        /// </summary>
        public MasterDataSyncChangesManager(Container container)
            : base(container)
        {
            // Each id is masterdata/ followed by the resource name in lower case, and these are
            // the exact keys that the switch in DeleteResourceData matches on.
            AddFarmResource("masterdata/animalcatchers", typeof(AnimalCatcherSyncChangesController));
            AddFarmResource("masterdata/animalsuppliers", typeof(AnimalSupplierSyncChangesController));
            AddFarmResource("masterdata/components", typeof(ComponentSyncChangesController));
            AddFarmResource("masterdata/feedsuppliers", typeof(FeedSupplierSyncChangesController));
            AddFarmResource("masterdata/vaccines", typeof(VaccineSyncChangesController));
            AddFarmResource("masterdata/medicaments", typeof(MedicamentSyncChangesController));
            AddFarmResource("masterdata/cleaningsubstances", typeof(CleaningSubstanceSyncChangesController));
            AddFarmResource("masterdata/veterinarians", typeof(VeterinarianSyncChangesController));
            AddFarmResource("masterdata/serviceproviders", typeof(ServiceProviderSyncChangesController));
            AddFarmResource("masterdata/oils", typeof(OilSyncChangesController));
            AddFarmResource("masterdata/oilsuppliers", typeof(OilSupplierSyncChangesController));
            AddFarmResource("masterdata/pesticides", typeof(PesticideSyncChangesController));
            AddFarmResource("masterdata/gasservices", typeof(GasServiceSyncChangesController));
            AddFarmResource("masterdata/powerservices", typeof(PowerServiceSyncChangesController));
            AddFarmResource("masterdata/waterservices", typeof(WaterServiceSyncChangesController));
            AddFarmResource("masterdata/disinfectants", typeof(DisinfectantSyncChangesController));
            AddFarmResource("masterdata/internetservices", typeof(InternetServiceSyncChangesController));
            AddFarmResource("masterdata/suppliers", typeof(SupplierSyncChangesController));
        }

        /// <summary>
        /// Deletes every local row of one resource on the caller's writable unit of work and
        /// returns how many rows that resource's manager reported as deleted.
        /// </summary>
        protected override int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            // Stays 0 when the id is null, empty or not among the cases below, so an unknown
            // resource deletes nothing and reports zero rows.
            int ret = 0;
            // The guard keeps null away from the switch. A switch on a null string would match no
            // case anyway, so the result would be the same 0.
            if (string.IsNullOrEmpty(resourceId) == false)
            {
                // String cases compare ordinally and case-sensitively, so an id such as
                // "MasterData/Oils" falls through every case.
                switch (resourceId)
                {
                    // Only one case runs per call, so the += adds to 0 exactly once. For example,
                    // if AnimalCatcherManager.DeleteAll reports 7 rows, the method returns 7.
                    case "masterdata/animalcatchers":
                        {
                            // Each case asks the container for its manager at call time instead of
                            // keeping one in a field, so only the manager for the resource being
                            // cleared is resolved.
                            var manager = mContainer.GetInstance<AnimalCatcherManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/animalsuppliers":
                        {
                            var manager = mContainer.GetInstance<AnimalSupplierManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/components":
                        {
                            var manager = mContainer.GetInstance<ComponentManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/feedsuppliers":
                        {
                            var manager = mContainer.GetInstance<FeedSupplierManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/vaccines":
                        {
                            var manager = mContainer.GetInstance<VaccineManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/medicaments":
                        {
                            var manager = mContainer.GetInstance<MedicamentManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/cleaningsubstances":
                        {
                            var manager = mContainer.GetInstance<CleaningSubstanceManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/veterinarians":
                        {
                            var manager = mContainer.GetInstance<VeterinarianManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/serviceproviders":
                        {
                            var manager = mContainer.GetInstance<ServiceProviderManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    // "masterdata/oils" and "masterdata/oilsuppliers" share a prefix but are
                    // compared as whole strings, so each one reaches only its own manager.
                    case "masterdata/oils":
                        {
                            var manager = mContainer.GetInstance<OilManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/oilsuppliers":
                        {
                            var manager = mContainer.GetInstance<OilSupplierManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/pesticides":
                        {
                            var manager = mContainer.GetInstance<PesticideManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/gasservices":
                        {
                            var manager = mContainer.GetInstance<GasServiceManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/powerservices":
                        {
                            var manager = mContainer.GetInstance<PowerServiceManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/waterservices":
                        {
                            var manager = mContainer.GetInstance<WaterServiceManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/disinfectants":
                        {
                            var manager = mContainer.GetInstance<DisinfectantManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    case "masterdata/internetservices":
                        {
                            var manager = mContainer.GetInstance<InternetServiceManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }

                    // There is no default branch, so an id that is registered in the constructor
                    // but missing here silently returns 0 and leaves its rows in place.
                    case "masterdata/suppliers":
                        {
                            var manager = mContainer.GetInstance<SupplierManager>();
                            ret += manager.DeleteAll(writableDb);
                            break;
                        }
                }
            }

            // The manager's count is passed through unchanged, with no further check.
            return ret;
        }
    }
}
