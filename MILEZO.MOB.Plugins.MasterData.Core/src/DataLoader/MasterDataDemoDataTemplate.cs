/*
 * Groups eighteen collections of master data API response records, one per master data kind, into
 * one object so a single document can carry every kind at once. Each property has a lowercase
 * DataMember name, which is the key a DataMember-aware serializer maps to that collection. These
 * eighteen kinds are the same ones whose storage MasterDataDatabase prepares on both of its
 * connections.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.DataLoader
{
    using global::System.Collections.Generic;
    using global::System.Runtime.Serialization;
    using MILEZO.MOB.Api.Masterdata.AnimalCatcher;
    using MILEZO.MOB.Api.Masterdata.AnimalSuppliers;
    using MILEZO.MOB.Api.Masterdata.CleaningSubstances;
    using MILEZO.MOB.Api.Masterdata.Components;
    using MILEZO.MOB.Api.Masterdata.FeedSuppliers;
    using MILEZO.MOB.Api.Masterdata.Medicaments;
    using MILEZO.MOB.Api.Masterdata.Vaccines;
    using MILEZO.MOB.Api.Masterdata.Veterinarians;
    using MILEZO.MOB.Api.Masterdata.ServiceProviders;
    using MILEZO.MOB.Api.Masterdata.Oils;
    using MILEZO.MOB.Api.Masterdata.OilSuppliers;
    using MILEZO.MOB.Api.Masterdata.Pesticides;
    using MILEZO.MOB.Api.Masterdata.GasServices;
    using MILEZO.MOB.Api.Masterdata.PowerServices;
    using MILEZO.MOB.Api.Masterdata.WaterServices;
    using MILEZO.MOB.Api.Masterdata.Disinfectants;
    using MILEZO.MOB.Api.Masterdata.InternetServices;
    using MILEZO.MOB.Api.Masterdata.Suppliers;

    /// <summary>
    /// The class has no logic. Every property starts as null and stays null unless it is assigned,
    /// so code that reads a collection whose key was absent must allow for null rather than expect
    /// an empty sequence.
    /// </summary>
    public class MasterDataDemoDataTemplate
    {
        /// <summary>
        /// Keys are lowercase with no separators; for example, AnimalCatchers maps to
        /// "animalcatchers". Renaming a C# property keeps its key only as long as the Name here is
        /// left unchanged.
        /// </summary>
        [DataMember(Name = "animalcatchers")]
        public IEnumerable<AnimalCatcherResponseData> AnimalCatchers { get; set; }

        [DataMember(Name = "animalsuppliers")]
        public IEnumerable<AnimalSupplierResponseData> AnimalSuppliers { get; set; }

        [DataMember(Name = "cleaningsubstances")]
        public IEnumerable<CleaningSubstanceResponseData> CleaningSubstances { get; set; }

        [DataMember(Name = "components")]
        public IEnumerable<ComponentResponseData> Components { get; set; }

        [DataMember(Name = "feedsuppliers")]
        public IEnumerable<FeedSupplierResponseData> FeedSuppliers { get; set; }

        [DataMember(Name = "medicaments")]
        public IEnumerable<MedicamentResponseData> Medicaments { get; set; }

        [DataMember(Name = "vaccines")]
        public IEnumerable<VaccineResponseData> Vaccines { get; set; }

        [DataMember(Name = "veterinarians")]
        public IEnumerable<VeterinarianResponseData> Veterinarians { get; set; }

        [DataMember(Name = "serviceproviders")]
        public IEnumerable<ServiceProviderResponseData> ServiceProviders { get; set; }

        [DataMember(Name = "oils")]
        public IEnumerable<OilResponseData> Oils { get; set; }

        [DataMember(Name = "oilsuppliers")]
        public IEnumerable<OilSupplierResponseData> OilSuppliers { get; set; }

        [DataMember(Name = "pesticides")]
        public IEnumerable<PesticideResponseData> Pesticides { get; set; }

        [DataMember(Name = "gasservices")]
        public IEnumerable<GasServiceResponseData> GasServices { get; set; }

        [DataMember(Name = "powerservices")]
        public IEnumerable<PowerServiceResponseData> PowerServices { get; set; }

        [DataMember(Name = "waterservices")]
        public IEnumerable<WaterServiceResponseData> WaterServices { get; set; }

        [DataMember(Name = "disinfectants")]
        public IEnumerable<DisinfectantResponseData> Disinfectants { get; set; }

        [DataMember(Name = "internetservices")]
        public IEnumerable<InternetServiceResponseData> InternetServices { get; set; }

        /// <summary>
        /// Suppliers has its own key and element type, separate from the animal, feed and oil
        /// supplier collections above.
        /// </summary>
        [DataMember(Name = "suppliers")]
        public IEnumerable<SupplierResponseData> Suppliers { get; set; }
    }
}
