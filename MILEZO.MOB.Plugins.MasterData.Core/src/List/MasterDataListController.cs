/*
 * Builds a fixed list of eighteen master-data entries and returns it, wrapped in MilezoEventArgs,
 * through the base controller's PerformTask. Each entry pairs a "masterdata/..." path-style
 * identifier with a display name read from MasterDataStrings. The controller hands the provider's
 * medium-priority scheduler to its base. MasterDataListData is a plain holder for the two strings.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.MasterData.Core.Resources;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.MasterData.Core.List
{
    public class MasterDataListController : CoreController
    {
        /// <summary>
        /// Only the medium-priority scheduler is taken from the provider, and the provider itself
        /// is not stored.
        /// </summary>
        public MasterDataListController(ITaskSchedulerProvider schedulerProvider) :
            base(schedulerProvider.MediumPriorityScheduler)
        {
        }

        public Task<MilezoEventArgs<List<MasterDataListData>>> GetData()
        {
            // The task name is built with nameof, giving "MasterDataListController.GetData", so it
            // stays correct if either name is renamed. The remaining PerformTask arguments are
            // null and DenyChildAttach.
            return this.PerformTask<MilezoEventArgs<List<MasterDataListData>>>(nameof(MasterDataListController) + "." + nameof(GetData), (ct) =>
            {
                // A new list is built on every call, so a caller that changes the returned list
                // does not affect later results.
                var d = new List<MasterDataListData>
                {
                    new MasterDataListData("masterdata/animalcatchers", MasterDataStrings.AnimalCatcher),
                    new MasterDataListData("masterdata/animalsuppliers", MasterDataStrings.BirdSupplier),
                    new MasterDataListData("masterdata/cleaningsubstances", MasterDataStrings.CleaningSubstance),
                    new MasterDataListData("masterdata/components", MasterDataStrings.Component),
                    new MasterDataListData("masterdata/disinfectants", MasterDataStrings.Disinfectant),
                    new MasterDataListData("masterdata/feedsuppliers", MasterDataStrings.FeedSupplier),
                    new MasterDataListData("masterdata/gasservices", MasterDataStrings.GasService),
                    new MasterDataListData("masterdata/internetservices", MasterDataStrings.InternetService),
                    new MasterDataListData("masterdata/medicaments", MasterDataStrings.Medicament),
                    new MasterDataListData("masterdata/oils", MasterDataStrings.Oil),
                    new MasterDataListData("masterdata/oilsuppliers", MasterDataStrings.OilSupplier),
                    new MasterDataListData("masterdata/pesticides", MasterDataStrings.Pesticide),
                    new MasterDataListData("masterdata/powerservices", MasterDataStrings.PowerService),
                    new MasterDataListData("masterdata/serviceproviders", MasterDataStrings.ServiceProvider),
                    new MasterDataListData("masterdata/suppliers", MasterDataStrings.Supplier),
                    new MasterDataListData("masterdata/vaccines", MasterDataStrings.Vaccine),
                    new MasterDataListData("masterdata/veterinarians", MasterDataStrings.Veterinarian),
                    new MasterDataListData("masterdata/waterservices", MasterDataStrings.WaterService),
                } ;

                // The list is complete by this point, so Task.FromResult wraps it without further
                // asynchronous work. Data is the only property set on the event args.
                return Task.FromResult(new MilezoEventArgs<List<MasterDataListData>>
                {
                    Data = d
                });
            }, null, TaskCreationOptions.DenyChildAttach);
        }
    }

    /// <summary>
    /// Mutable pair of identifier and display name. The constructor sets both, and either can be
    /// reassigned afterwards through its public setter.
    /// </summary>
    public class MasterDataListData
    {
        public MasterDataListData(string id, string name)
        {
            Id = id;
            Name = name;
        }
        
        /// <summary>Gets or sets the ID.</summary>
        /// <value>The ID.</value>
        public string Id { get; set; }

        /// <summary>Gets or sets the Name.</summary>
        /// <value>The Name.</value>
        public string Name { get; set; }
    }
}
