/*
 * Maps a resource identifier string to the master data controller that serves it, resolving that
 * controller from the SimpleInjector container handed in at construction. The lookup is an exact
 * string match over a fixed set of "masterdata/..." identifiers, and an unknown identifier yields
 * null rather than an exception. Whether a call returns a new or a shared instance depends on how
 * each controller type is registered in the container.
 */
using MILEZO.MOB.Plugins.MasterData.Core.AnimalSuppliers;
using MILEZO.MOB.Plugins.MasterData.Core.CleaningSubstances;
using MILEZO.MOB.Plugins.MasterData.Core.Components;
using MILEZO.MOB.Plugins.MasterData.Core.Controllers;
using MILEZO.MOB.Plugins.MasterData.Core.Disinfectants;
using MILEZO.MOB.Plugins.MasterData.Core.FeedSuppliers;
using MILEZO.MOB.Plugins.MasterData.Core.GasServices;
using MILEZO.MOB.Plugins.MasterData.Core.InternetServices;
using MILEZO.MOB.Plugins.MasterData.Core.Medicaments;
using MILEZO.MOB.Plugins.MasterData.Core.OilSuppliers;
using MILEZO.MOB.Plugins.MasterData.Core.Oils;
using MILEZO.MOB.Plugins.MasterData.Core.Pesticides;
using MILEZO.MOB.Plugins.MasterData.Core.ServiceProviders;
using MILEZO.MOB.Plugins.MasterData.Core.Suppliers;
using MILEZO.MOB.Plugins.MasterData.Core.Vaccines;
using MILEZO.MOB.Plugins.MasterData.Core.Veterinarians;
using MILEZO.MOB.Plugins.MasterData.Core.WaterServices;
using MILEZO.MOB.Plugins.MasterData.Core.PowerServices;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.MasterData.Core
{
    public class MasterDataControllerHelper
    {
        /// <summary>
        /// Held for the helper's lifetime, and every GetController call resolves from this same
        /// container.
        /// </summary>
        private readonly Container mContainer;
        /// <summary>
        /// Nothing is resolved here, so controller types only need to be resolvable by the time
        /// GetController is called.
        /// </summary>
        public MasterDataControllerHelper(Container container)
        {
            mContainer = container;
        }

        public IMasterDataController GetController(string resourceId)
        {
            // Matching is ordinal on the whole string, so "MasterData/oils" or a trailing slash
            // falls through to the default branch.
            switch (resourceId)
            {
                case "masterdata/animalcatchers":
                    return mContainer.GetInstance<AnimalCatcherController>();
                case "masterdata/animalsuppliers":
                    return mContainer.GetInstance<AnimalSupplierController>();
                case "masterdata/components":
                    return mContainer.GetInstance<ComponentController>();
                case "masterdata/feedsuppliers":
                    return mContainer.GetInstance<FeedSupplierController>();
                // A separate identifier from "masterdata/feedsuppliers", served by its own
                // connected controller type.
                case "masterdata/fmfeedsuppliers":
                    return mContainer.GetInstance<FeedSupplierConnectedController>();
                case "masterdata/medicaments":
                    return mContainer.GetInstance<MedicamentController>();
                case "masterdata/vaccines":
                    return mContainer.GetInstance<VaccineController>();
                case "masterdata/cleaningsubstances":
                    return mContainer.GetInstance<CleaningSubstanceController>();
                case "masterdata/veterinarians":
                    return mContainer.GetInstance<VeterinarianController>();
                case "masterdata/serviceproviders":
                    return mContainer.GetInstance<ServiceProviderController>();
                case "masterdata/oils":
                    return mContainer.GetInstance<OilController>();
                case "masterdata/oilsuppliers":
                    return mContainer.GetInstance<OilSupplierController>();
                case "masterdata/pesticides":
                    return mContainer.GetInstance<PesticideController>();
                case "masterdata/gasservices":
                    return mContainer.GetInstance<GasServiceController>();
                case "masterdata/powerservices":
                    return mContainer.GetInstance<PowerServiceController>();
                case "masterdata/waterservices":
                    return mContainer.GetInstance<WaterServiceController>();
                case "masterdata/disinfectants":
                    return mContainer.GetInstance<DisinfectantController>();
                case "masterdata/internetservices":
                    return mContainer.GetInstance<InternetServiceController>();
                case "masterdata/suppliers":
                    return mContainer.GetInstance<SupplierController>();
                // Null is the only not-found signal and callers must check for it. A controller
                // type the container cannot build surfaces as a container exception instead.
                default:
                    return null;
            }
        }
    }
}
