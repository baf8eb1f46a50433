/*
 * Shared enumerations for the data contracts, each a plain value set with no behaviour of its own.
 * Members carry either explicit numbers or implicit ones that count up from the previous member.
 * Inserting or reordering implicit members therefore renumbers every member after them and changes
 * what stored or transmitted integers mean. Several enums attach EnumMemberAttribute strings,
 * which serializers that honour them, such as Newtonsoft's StringEnumConverter, write instead of
 * the member name; members without one go out under their name. Where an enum has no member equal
 * to 0, its default value matches no member.
 */
namespace MILEZO.Shared.Core.Enums
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Each wire string is the member's own number as text, so AllFarm is written as "2" whether it
    /// travels as a number or through EnumMember; with no member at 0, an unset AccessType holds a
    /// value outside the set.
    /// </summary>
    public enum AccessType
    {
        // demo user
        [EnumMember(Value = "1")]
        OneOrganization = 1,

        // bfn client
        [EnumMember(Value = "2")]
        AllFarm = 2,

        [EnumMember(Value = "3")]
        OneFarm = 3,

        // bfn client
        [EnumMember(Value = "4")]
        AllHouse = 4,

        // production
        [EnumMember(Value = "5")]
        OneHouse = 5,
    }

    /// <summary>
    /// Implicit numbering from BirdPurchase 0 to BirdSales 7, fixed by declaration order.
    /// </summary>
    public enum DetailItemType
    {
        BirdPurchase,
        FeedPurchase,
        AdjustFillLevel,
        FeedCarryOver,
        FeedRemaining,
        ServiceAndConsumption,
        Infrastructure,
        BirdSales
    }

    /// <summary>
    /// Numbers come in blocks by prefix: Infrastructure 1 to 5, Purchase 20 to 26, Sale 40 to 41
    /// and Service 60 to 67, with unused numbers between the blocks; Unknown 0 is the default.
    /// </summary>
    public enum InvoiceCategory
    {
        Unknown = 0,
        Infrastructure_Internet = 1,
        Infrastructure_Gas = 2,
        Infrastructure_Oil = 3,
        Infrastructure_Power = 4,
        Infrastructure_Water = 5,
        Purchase_Animal = 20,
        Purchase_Medicament = 21,
        Purchase_Vaccine = 22,
        Purchase_Feed = 23,
        Purchase_CleaningSubstance = 24,
        Purchase_Disinfectant = 25,
        Purchase_Pesticide = 26,
        Sale_Animal = 40,
        Sale_Free = 41,
        Service_Treatment = 60,
        Service_Vaccination = 61,
        Service_FeedConsulting = 62,
        Service_Cleaning = 63,
        Service_Disinfection = 64,
        Service_PestControl = 65,
        Service_CatchingService = 66,
        Service_Maintenance = 67
    }

    /// <summary>
    /// Create 0, Delete 1, Update 2 by declaration order, so an unset value reads as Create.
    /// </summary>
    public enum ActionType
    {
        Create,
        Delete,
        Update,
    }

    /// <summary>
    /// Same names and numbers as OrgUserActiveStatus (Active 0, Inactive 1, Deleted 2), so a cast
    /// between the two keeps the name.
    /// </summary>
    public enum ActiveStatus
    {
        Active,
        Inactive,
        Deleted
    }

    /// <summary>
    /// MoveIn to SplitGender run 0 to 6 and match ActivityType by name and number; DeadBirds jumps
    /// to 512 and the members after it count on from there.
    /// </summary>
    public enum ActivityInputType
    {
        MoveIn,
        MoveOut,
        Treatment,
        Vaccination,
        Campylobacter,
        Move,
        SplitGender,
        /// <summary>
        /// The following members are implicit: BirdsWeight 513, FeedConsumption 514,
        /// WaterConsumption 515, Temperature 516, Humidity 517.
        /// </summary>
        DeadBirds = 512,
        BirdsWeight,
        FeedConsumption,
        WaterConsumption,
        Temperature,
        Humidity
    }

    /// <summary>
    /// Farm 0 through LayerCommercial 6 by declaration order.
    /// </summary>
    public enum ActivityLogCategory
    {
        Farm,
        Location,
        Silo,
        Broiler,
        Turkey,
        Duck,
        LayerCommercial
    }

    /// <summary>
    /// The first seven members share names and values 0 to 6 with ActivityInputType; GritFeeding 7,
    /// MaintainLitterQuality 8 and HouseEmpty 9 have no counterpart there, and ActivityInputType's
    /// members from 512 upward have none here.
    /// </summary>
    public enum ActivityType
    {
        MoveIn,
        MoveOut,
        Treatment,
        Vaccination,
        Campylobacter,
        Move,
        SplitGender,
        GritFeeding,
        MaintainLitterQuality,
        HouseEmpty
    }

    /// <summary>
    /// PowerAdmin is 0, so default(AdminAccountType) is PowerAdmin rather than a no-value member.
    /// </summary>
    public enum AdminAccountType
    {
        PowerAdmin,
        Admin,
        Support,
        AccountManager
    }

    /// <summary>
    /// Explicit codes up to System 125, with gaps between them; the wire strings do not always echo
    /// the member names: AirClean is written "bienenkamp", KIK "registrierkasse" and IO
    /// "easyslider".
    /// </summary>
    public enum AlarmCategory
    {
        [EnumMember(Value = "climate")]
        Climate = 10,
        [EnumMember(Value = "prod")]
        Production = 30,
        [EnumMember(Value = "managementp")]
        Managementprogram = 35,
        [EnumMember(Value = "bienenkamp")]
        AirClean = 40,
        [EnumMember(Value = "registrierkasse")]
        KIK = 50,
        [EnumMember(Value = "alarmanlage")]
        AlarmUnit = 52,
        [EnumMember(Value = "tueppen")]
        TUPPEN = 53,
        [EnumMember(Value = "other")]
        Other = 60,

        /// <summary>
        /// Callmatic and the other members without EnumMember are written by member name, e.g.
        /// "Callmatic", under StringEnumConverter.
        /// </summary>
        Callmatic = 102,

        /// <summary>
        /// The string "easyslider" belongs to IO (103); the separate EasySlider member (119) has no
        /// EnumMember and goes out as "EasySlider".
        /// </summary>
        [EnumMember(Value = "easyslider")]
        IO = 103,

        [EnumMember(Value = "reportpig")]
        ReportPig = 104,

        [EnumMember(Value = "test")]
        Test = 105,

        [EnumMember(Value = "trisort")]
        TriSORT = 106,

        [EnumMember(Value = "dryfeeding")]
        DryFeeding = 107,

        [EnumMember(Value = "liquidfeeding")]
        LiquidFeeding = 108,

        [EnumMember(Value = "gateway")]
        Gateway = 109,

        SiloCheck = 111,

        Control = 115,

        [EnumMember(Value = "general")]
        General = 116,

        FPM = 117,

        [EnumMember(Value = "hydromix")]
        HydroMixCallmatic = 118,

        EasySlider = 119,

        WaterCheck = 120,

        [EnumMember(Value = "liquidfeedingcontrol")]
        LiquidFeedingControlInfo = 121,

        [EnumMember(Value = "dryfeedingcontrol")]
        DryFeedingControlInfo = 122,

        WebAccess = 123,

        StepByStep = 124,

        /// <summary>
        /// From here numbering is implicit: WindSpeed 126, HouseCO2 127 and so on to
        /// DuckVaccination 153, so adding a member anywhere but the end shifts every later code.
        /// </summary>
        System = 125,
        WindSpeed,
        HouseCO2,
        Stock,
        ProductionPerformance,
        HatchPerformance,
        HatchReminder,
        EggMass,
        EggSoldStat,
        SpecificGravity,
        WaterConsumption,
        DeadMortality,
        ExceedingStandard,
        InitialStock,
        EmergencyNote,
        /// <summary>
        /// FeedConsumption is 140 here and WaterConsumption 135, unlike their numbers 514 and 515
        /// in ActivityInputType.
        /// </summary>
        FeedConsumption,
        MetabolizedEnergy,
        TotalExcreta,
        CatchPreparation,
        Shipping,
        Alert,
        Vaccination,
        Treatment,
        Culling,
        SesnorOffRearing,
        SesnorOffLayer,
        DelayedVaccination,
        BroilerVaccination,
        DuckVaccination
    }

    /// <summary>
    /// Active is 0, so an unset AlarmState reads as Active.
    /// </summary>
    public enum AlarmState
    {
        Active,
        Inactive,
    }

    /// <summary>
    /// Warning is 1 and Alarm 3 here but 0 and 1 in AlarmType, so converting between the two has to
    /// go by name, not by cast.
    /// </summary>
    public enum AlarmStatus
    {
        Ok,
        Warning,
        Offline,
        Alarm
    }

    /// <summary>
    /// Warning 0, Alarm 1; an unset value reads as Warning.
    /// </summary>
    public enum AlarmType
    {
        Warning,
        Alarm
    }

    /// <summary>
    /// Explicit codes 0 to 32 with no gaps; Unknown (0) and Undefined (1) are distinct values, and
    /// only Unknown is the default.
    /// </summary>
    public enum ApplicationType
    {
        Unknown = 0,
        Undefined = 1,
        CallmaticPro = 2,
        CallInnPro = 3,
        HydroMixCallmaticPro = 4,
        TriSortPro = 5,
        DryExactPro = 6,
        EcomaticPro = 7,
        HydroMixPro = 8,
        HydroPigletPro = 9,
        EasySliderPro = 10,
        StepByStep = 11,
        WetMix = 12,
        KLF = 13,
        Layer = 14,
        PigClimate = 15,
        SensorGateway = 16,
        SiloCheckPro = 17,
        KIK = 18,
        AlarmUnit = 19,
        BirdWeigher = 20,
        ServiceAccess = 21,
        DryRapidPro = 22,
        PoultryClimate = 23,
        Breeder = 24,
        AlarmNotification = 25,
        CentralSelection = 26,
        WebAccess = 27,
        WaterCheckPro = 28,
        FarmFeedingPro = 29,
        Broiler = 30,
        RemoteAccess = 31,
        AirClean = 32,
    }

    /// <summary>
    /// Planned is 0, so a batch whose state was never set reads as Planned.
    /// </summary>
    public enum BatchState
    {
        // not arrived and finished
        Planned,

        // arrived but not yet finished
        Arrived,

        // finished
        Finished
    }

    /// <summary>
    /// Without is 0 and the default; every member has a lower-case wire string, e.g.
    /// MonensinNatrium is written "monensinnatrium".
    /// </summary>
    public enum Coccidiostat
    {
        [EnumMember(Value = "without")]
        Without = 0,
        [EnumMember(Value = "other")]
        Other = 1,
        [EnumMember(Value = "clinacox")]
        Clinacox = 2,
        [EnumMember(Value = "deccox")]
        Deccox = 3,
        [EnumMember(Value = "maxiban")]
        Maxiban = 4,
        [EnumMember(Value = "monensin")]
        Monensin = 5,
        [EnumMember(Value = "monensinnatrium")]
        MonensinNatrium = 6,
        [EnumMember(Value = "monteban")]
        Monteban = 7,
        [EnumMember(Value = "narasin")]
        Narasin = 8,
        [EnumMember(Value = "narasinornicarbazin")]
        NarasinOrNicarbazin = 9,
        [EnumMember(Value = "nicarbazin")]
        Nicarbazin = 10,
        [EnumMember(Value = "robenz")]
        Robenz = 11,
        [EnumMember(Value = "saccox")]
        Saccox = 12
    }

    /// <summary>
    /// Numbered 1 to 11; default(CompanyType) is 0, which matches no member, so an unset field lies
    /// outside the named set.
    /// </summary>
    public enum CompanyType
    {
        AnimalCatcher = 1,
        AnimalSupplier = 2,
        ServiceProvider = 3,
        FeedSupplier = 4,
        GasService = 5,
        InternetService = 6,
        OilSupplier = 7,
        PowerService = 8,
        Supplier = 9,
        Veterinarian = 10,
        WaterService = 11,
    }

    /// <summary>
    /// Unknown 0 through Synchronising 5 by declaration order; Unknown and None are separate
    /// values.
    /// </summary>
    public enum ControllerState
    {
        Unknown,
        None,
        Initialised,
        Startup,
        Started,
        Synchronising
    }

    /// <summary>
    /// Explicit codes with gaps; most names carry a Death_ or Culled_ prefix, while Infection,
    /// Illness, OtherDeath and Undefined are marked Obsolete.
    /// </summary>
    public enum DeathReason
    {
        [EnumMember(Value = "cardiacdeath")]
        Death_CardiacDeath = 0,
        [EnumMember(Value = "suffocation")]
        Death_Suffocation = 1,
        /// <summary>
        /// Obsolete only raises a compiler warning where the member is referenced; the value 2 and
        /// its wire string still parse, which lets stored data using it be read.
        /// </summary>
        [Obsolete]
        [EnumMember(Value = "infection")]
        Infection = 2,
        [Obsolete]
        [EnumMember(Value = "illness")]
        Illness = 3,
        [EnumMember(Value = "otherreasons")]
        Culled_OtherReasons = 4,
        [EnumMember(Value = "legproblem")]
        Culled_LegProblem = 5,
        [Obsolete]
        [EnumMember(Value = "other")]
        OtherDeath = 6,
        [Obsolete]
        [EnumMember(Value = "undefined")]
        Undefined = 7,
        [EnumMember(Value = "skinny")]
        Culled_Skinny = 8,
        [EnumMember(Value = "diarrhea")]
        Culled_Diarrhea = 9,
        [EnumMember(Value = "respiratorydiseases")]
        Culled_RespiratoryDiseases = 10,
        /// <summary>
        /// The phase out notes do not mark these members Obsolete, so referencing them compiles
        /// without a warning.
        /// </summary>
        [EnumMember(Value = "abnormal")]
        Culled_Abnormal = 11, // phase out
        [EnumMember(Value = "small")]
        Culled_Small = 12, // phase out
        [EnumMember(Value = "dead")]
        Death_Dead = 13,
        [EnumMember(Value = "otherdiseases")]
        Culled_OtherDiseases = 14,
        [EnumMember(Value = "crushed")]
        Death_Crushed = 15, //phase out
        [EnumMember(Value = "death_general")]
        Death_General = 20, // general death
        [EnumMember(Value = "death_predators")]
        Death_Predators = 21, // Death
        [EnumMember(Value = "culled_general")]
        Culled_General = 80, // general culled
        [EnumMember(Value = "culled_cannibalism")]
        Culled_Cannibalism = 81,
        /// <summary>
        /// Members from here have no explicit value or EnumMember: they count on from
        /// Culled_Cannibalism 81, giving MILEZO_Broiler_Death_Headcounts 82 up to
        /// MILEZO_Broiler_BroilerDeathReasonManagement_Title 88, and are written by name.
        /// </summary>
        MILEZO_Broiler_Death_Headcounts,
        MILEZO_Broiler_Dead_Tokyo,
        MILEZO_Broiler_Dead_Eggs,
        MILEZO_Broiler_Death_BroilerBegin,
        MILEZO_Broiler_Death_BroilerEnd,
        MILEZO_Broiler_Death_CountError,
        MILEZO_Broiler_BroilerDeathReasonManagement_Title
    }

    /// <summary>
    /// Pending 0 is the default, then Processing 1, Completed 2, Failed 3.
    /// </summary>
    public enum DemoRequestStatus
    {
        Pending,
        Processing,
        Completed,
        Failed
    }

    /// <summary>
    /// Generate 0 is the default.
    /// </summary>
    public enum DemoRequestType
    {
        Generate,
        Refresh
    }

    /// <summary>
    /// Offline is 0, so an unset value reads as Offline.
    /// </summary>
    public enum DeviceConnectionStatus
    {
        Offline,
        Online
    }

    /// <summary>
    /// Initialized 0 to Requesting 4 by declaration order.
    /// </summary>
    public enum DeviceStatus
    {
        Initialized,
        Synchronizing,
        PendingConfiguration,
        Active,
        Requesting
    }

    /// <summary>
    /// Explicit codes 0 to 3, with Unknown as the default.
    /// </summary>
    public enum DeviceType
    {
        Unknown = 0,
        BigFarmNetGw = 1,
        SensorGw = 2,
        VideoGw = 3
    }

    /// <summary>
    /// Implicit codes from GkgLiveWeight 0 to Iu 12; moving a member changes the stored code of
    /// every member after it.
    /// </summary>
    public enum DosageUnit
    {
        GkgLiveWeight,
        MgkgLiveWeight,
        MlkgLiveWeight,
        MlAnimal,
        LitterAnimal,
        MgAnimal,
        GramAnimal,
        KgAnimal,
        MgkgFeed,
        GkgFeed,
        MllWater,
        GlWater,
        Iu,
    }

    /// <summary>
    /// Pending 0 is the default and Opened is 4, by declaration order.
    /// </summary>
    public enum EmailDeliveryStatus
    {
        Pending,
        Dropped,
        Delivered,
        Bounced,
        Opened
    }

    /// <summary>
    /// Undefined 0 is the default, then Caged 1 and NonCaged 2.
    /// </summary>
    public enum EnvironmentType
    {
        Undefined,
        Caged,
        NonCaged
    }

    /// <summary>
    /// Implicit codes ALH 0 to LayerAviary 8, each with a lower-case wire string such as
    /// "layer_combinedaviary" for LayerCombinedAviary (7).
    /// </summary>
    public enum EquipmentType
    {
        [EnumMember(Value = "alh")]
        ALH,
        [EnumMember(Value = "alh_voliere")]
        ALHVoliere,
        [EnumMember(Value = "cage_traditional")]
        CageTraditional,
        [EnumMember(Value = "cage_enriched")]
        CageEnriched,
        [EnumMember(Value = "layer_cage")]
        LayerCage,
        [EnumMember(Value = "layer_slats")]
        LayerSlats,
        [EnumMember(Value = "layer_floor")]
        LayerFloor,
        [EnumMember(Value = "layer_combinedaviary")]
        LayerCombinedAviary,
        [EnumMember(Value = "layer_aviary")]
        LayerAviary,
    }

    /// <summary>
    /// Connected is 0, so an unset value reads as Connected, the reverse of DeviceConnectionStatus,
    /// where 0 is Offline.
    /// </summary>
    public enum FarmConnectionStatus
    {
        Connected,
        NotConnected
    }

    /// <summary>
    /// Poultry 0, Layer 1, Pig 2.
    /// </summary>
    public enum FarmType
    {
        Poultry,
        Layer,
        Pig
    }

    /// <summary>
    /// AsHatched 0 is the default; Male 1 and Female 2 have the same numbers as in UserGender,
    /// whose 0 is Undefined instead.
    /// </summary>
    public enum Gender
    {
        [EnumMember(Value = "asHatched")]
        AsHatched = 0,
        [EnumMember(Value = "male")]
        Male = 1,
        [EnumMember(Value = "female")]
        Female = 2
    }

    /// <summary>
    /// Empty 0 is the default.
    /// </summary>
    public enum InvoiceStatus
    {
        Empty,
        Warning,
        Assigned
    }

    /// <summary>
    /// Active is 2 and Deleted 4 here but 1 and 3 in LicenseSubscriptionStatus, so map between them
    /// by name.
    /// </summary>
    public enum LicenseDeviceStatus
    {
        Pending,
        Error,
        Active,
        Suspended,
        Deleted
    }

    /// <summary>
    /// Core 0 through Production 4.
    /// </summary>
    public enum LicenseFeatureCategory
    {
        Core,
        Climate,
        Alarm,
        Silo,
        Production
    }

    public enum LicenseSubscriptionStatus
    {
        NewRequest,
        Active,
        Suspended,
        Deleted
    }

    /// <summary>
    /// House 0, Section 1, Pen 2 by declaration order.
    /// </summary>
    public enum LocationType
    {
        House,
        Section,
        Pen
    }

    /// <summary>
    /// Measurement type, Automatic - calculated values based on rules, 
    /// ManualInput - user input based measurement
    /// </summary>
    public enum MeasurementType
    {
        /// <summary>
        /// ManualInput is 0, so an unset measurement type reads as manual input.
        /// </summary>
        ManualInput,
        Automatic
    }

    public enum OrgUserActiveStatus
    {
        Active,
        Inactive,
        Deleted
    }

    /// <summary>
    /// Implicit codes from ChickenBroiler 0 to Plant_Based 11; LayerCommercial is 4.
    /// </summary>
    public enum ProductionType
    {
        ChickenBroiler,
        ChickenBreeder,
        Turkey,
        Ducks,
        LayerCommercial, // earlier called Layers
        LayerBreeder,
        LayerVaccine,
        Rearing,
        Finisher,
        Sows,
        Production,
        Plant_Based
    }

    /// <summary>
    /// Only PDF, at 1; default(ReportFormat) is 0 and matches no member.
    /// </summary>
    public enum ReportFormat
    {
        PDF = 1
    }

    /// <summary>
    /// Explicit codes 1 to 5; 0 matches no member.
    /// </summary>
    public enum ReportType
    {
        BatchCardReport = 1,
        VaccinationReport = 2,
        MedicationReport = 3,
        FatteningReport = 4,
        LayerProductionReport = 5
    }

    /// <summary>
    /// DrinkingWater 0 to Intramuscular 8 by declaration order.
    /// </summary>
    public enum RouteType
    {
        DrinkingWater,
        Food,
        Spray,
        Aerosol,
        WingWeb,
        Intraocular,
        NasalDrop,
        Subcutaneous,
        Intramuscular,
    }

    /// <summary>
    /// Humidity is 1 and Temperature 2 here but swapped in SetpointType, so convert between them by
    /// name; EggCount is 9.
    /// </summary>
    public enum SensorReadingType
    {
        Unknown,
        Humidity,
        Temperature,
        WaterConsumption,
        Weight,
        Pressure,
        Ammonia,
        CO2,
        Light,
        EggCount
    }

    /// <summary>
    /// Unknown 0 is the default; Pressure is 3 and Light 4 here, against 5 and 8 in
    /// SensorReadingType.
    /// </summary>
    public enum SetpointType
    {
        Unknown,
        Temperature,
        Humidity,
        Pressure,
        Light
    }

    /// <summary>
    /// BFNLayer holds 1 though Obsolete; removing it would move BFNPig to 1 and BFNPoultry to 2.
    /// </summary>
    public enum SiteMode
    {
        MILEZOPoultry,
        [Obsolete]
        BFNLayer,
        BFNPig,
        BFNPoultry
    }

    /// <summary>
    /// Undefined 0 is the default, then FarmBookPro 1 and BigFarmNet 2.
    /// </summary>
    public enum SourceType
    {
        Undefined,
        FarmBookPro,
        BigFarmNet
    }
    
    /// <summary>
    /// Explicit codes rise from ReallyGood 1 to ReallyBad 5, with NotSpecified 0 as the default.
    /// </summary>
    public enum Uniformity
    {
        // not specified
        NotSpecified = 0,
        // Really good
        ReallyGood = 1,
        // Good
        Good = 2,
        // Fair
        Fair = 3,
        // Bad
        Bad = 4,
        // Really bad
        ReallyBad = 5,
    }

    public enum UserGender
    {
        Undefined,
        Male,
        Female
    }

    /// <summary>
    /// Pending 0 is the default.
    /// </summary>
    public enum UserStatus
    {
        Pending,
        Accepted,
        Rejected
    }

    /// <summary>
    /// Owner is 0, so an unset UserType reads as Owner.
    /// </summary>
    public enum UserType
    {
        Owner,
        Admin,
        User
    }

    /// <summary>
    /// WaterTap 0 is the default.
    /// </summary>
    public enum WaterSource
    {
        WaterTap,
        FreshWaterTank,
        PublicSupply,
        FromTheFountain
    }

    /// <summary>
    /// Explicit codes in blocks: 0 and 1 for general class A and B, 2 to 7 for class A sizes from
    /// XXL to XS, and 8 to 17 for class B variants.
    /// </summary>
    public enum EggClassification
    {
        ClassA_General = 0,
        ClassB_General = 1,
        ClassA_XXL = 2,
        ClassA_XL = 3,
        ClassA_L = 4,
        ClassA_M = 5,
        ClassA_S = 6,
        ClassA_XS = 7,
        ClassB_Cracked = 8,
        ClassB_ShellWithBlood = 9,
        ClassB_ShellWithFeces = 10,
        ClassB_ShellInstable = 11,
        ClassB_ShellPolarCapChanged = 12,
        ClassB_ShellDeposit = 13,
        ClassB_RoundShape = 14,
        ClassB_UndulatedShape = 15,
        ClassB_Floor = 16,
        ClassB_System = 17,
    }

    /// <summary>
    /// Backed by byte rather than int, so only 0 to 255 fit; the Inside variants take 4 to 7.
    /// </summary>
    public enum SensorPlacement : byte
    {
        Unknown = 0,
        Undefined = 1,
        Other = 2,
        Outside = 3,
        Inside = 4,
        Inside_Floor = 5,
        Inside_Wall = 6,
        Inside_Ceiling = 7
    }
}
