/*
 * Maps a set of master-data resource ids to selection entries that open a picker dialog for the
 * fragment that asked for one. An abstract base class stores the resource id that each subclass
 * passes to its constructor and returns it through ResourceId. Its InvokeAsync picks
 * FeedSupplierInputDialog when the edited property carries the union feed supplier id, and
 * MasterDataInputDialog in every other case. Each dialog gets the property, the list position and
 * a cancel label. It is linked to the calling fragment with the request code and shown under the
 * given tag. Subclasses only fix the resource id string.
 */
using MILEZO.MOB.UI.Plugins.Entries.Objects;
using System;
using System.Threading.Tasks;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.MasterData.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Inputs;
using MILEZO.MOB.UI.Plugins.Entries;

namespace MILEZO.MOB.Plugins.MasterData.UI.Entries
{
    public abstract class MasterDataSelectionEntry : BaseObjectSelectionEntry
    {
        /// <summary>
        /// Set once by the constructor and never changed afterwards, so ResourceId returns the same
        /// string for the life of the entry.
        /// </summary>
        private string mResourceId;

        public override string ResourceId
        {
            get { return mResourceId; }
        }

        protected MasterDataSelectionEntry(string resourceId)
        {
            this.mResourceId = resourceId;
        }

        /// <summary>
        /// All of the work happens synchronously and the method returns an already completed task,
        /// so an awaiting caller resumes before the user picks anything; any reply has to come back
        /// through the target fragment and requestCode set below.
        /// </summary>
        public override Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data, int position, int requestCode, string tag = "Object")
        {
            // The test uses the edited property's ResourceId, not this entry's mResourceId. For
            // example, a property with "masterdata/unionfeedsuppliers" gets
            // FeedSupplierInputDialog even if the entry is a ComponentSelectionEntry.
            if (data.Prop.ResourceId == "masterdata/unionfeedsuppliers")
            {
                // A null positive text leaves only the cancel label supplied by this call.
                var dialog = FeedSupplierInputDialog.NewInstance(
                    prop: data.Prop,
                    position: position,
                    positiveButtonText: null,
                    negativeButtonText: Strings.App_Cancel);
                // The target fragment and request code are set before Show, so the dialog is
                // already linked to the caller when it appears.
                dialog.SetTargetFragment(fragment, requestCode);
                dialog.Show(fragment.FragmentManager, tag);
            }
            else
            {
                // Every other id lands here, including "masterdata/feedsuppliers" and
                // "masterdata/fmfeedsuppliers", because the check above matches only the exact
                // union supplier string.
                var dialog = MasterDataInputDialog.NewInstance(
                    prop: data.Prop,
                    position: position,
                    positiveButtonText: null,
                    negativeButtonText: Strings.App_Cancel);
                dialog.SetTargetFragment(fragment, requestCode);
                dialog.Show(fragment.FragmentManager, tag);
            }

            return Task.CompletedTask;
        }
    }

    public class AnimalCatcherSelectionEntry : MasterDataSelectionEntry
    {
        public AnimalCatcherSelectionEntry() : base("masterdata/animalcatchers")
        {

        }
    }

    public class AnimalSupplierSelectionEntry : MasterDataSelectionEntry
    {
        public AnimalSupplierSelectionEntry() : base("masterdata/animalsuppliers")
        {

        }
    }

    public class ComponentSelectionEntry : MasterDataSelectionEntry
    {
        public ComponentSelectionEntry() : base("masterdata/components")
        {

        }
    }

    /// <summary>
    /// Its id is the one string InvokeAsync singles out, so properties with this id use
    /// FeedSupplierInputDialog.
    /// </summary>
    public class UnionFeedSupplierSelectionEntry : MasterDataSelectionEntry
    {
        public UnionFeedSupplierSelectionEntry() : base("masterdata/unionfeedsuppliers")
        {

        }
    }

    public class FeedSupplierSelectionEntry : MasterDataSelectionEntry
    {
        public FeedSupplierSelectionEntry() : base("masterdata/feedsuppliers")
        {

        }
    }

    public class FeedSupplierConnectedSelectionEntry : MasterDataSelectionEntry
    {
        /// <summary>
        /// Uses "masterdata/fmfeedsuppliers" rather than the id of FeedSupplierSelectionEntry; both
        /// end up in the generic MasterDataInputDialog.
        /// </summary>
        public FeedSupplierConnectedSelectionEntry() : base("masterdata/fmfeedsuppliers")
        {

        }
    }

    public class MedicamentSelectionEntry : MasterDataSelectionEntry
    {
        public MedicamentSelectionEntry() : base("masterdata/medicaments")
        {

        }
    }

    public class VaccineSelectionEntry : MasterDataSelectionEntry
    {
        public VaccineSelectionEntry() : base("masterdata/vaccines")
        {

        }
    }

    public class CleaningSubstancesSelectionEntry : MasterDataSelectionEntry
    {
        public CleaningSubstancesSelectionEntry() : base("masterdata/cleaningsubstances")
        {

        }
    }

    public class VeterinarianEntry : MasterDataSelectionEntry
    {
        public VeterinarianEntry() : base("masterdata/veterinarians")
        {

        }
    }

    public class ServiceProviderEntry : MasterDataSelectionEntry
    {
        public ServiceProviderEntry() : base("masterdata/serviceproviders")
        {

        }
    }

    public class OilEntry : MasterDataSelectionEntry
    {
        public OilEntry() : base("masterdata/oils")
        {

        }
    }

    public class OilSupplierEntry : MasterDataSelectionEntry
    {
        public OilSupplierEntry() : base("masterdata/oilsuppliers")
        {

        }
    }

    public class PesticideEntry : MasterDataSelectionEntry
    {
        public PesticideEntry() : base("masterdata/pesticides")
        {

        }
    }

    public class GasServiceEntry : MasterDataSelectionEntry
    {
        public GasServiceEntry() : base("masterdata/gasservices")
        {

        }
    }

    public class PowerServiceEntry : MasterDataSelectionEntry
    {
        public PowerServiceEntry() : base("masterdata/powerservices")
        {

        }
    }

    public class WaterServiceEntry : MasterDataSelectionEntry
    {
        public WaterServiceEntry() : base("masterdata/waterservices")
        {

        }
    }

    public class DisinfectantEntry : MasterDataSelectionEntry
    {
        public DisinfectantEntry() : base("masterdata/disinfectants")
        {

        }
    }

    public class InternetServiceEntry : MasterDataSelectionEntry
    {
        public InternetServiceEntry() : base("masterdata/internetservices")
        {

        }
    }

    public class SupplierEntry : MasterDataSelectionEntry
    {
        public SupplierEntry() : base("masterdata/suppliers")
        {

        }
    }
}
