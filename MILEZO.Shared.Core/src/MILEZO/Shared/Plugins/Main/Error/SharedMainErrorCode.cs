/*
 * Main plugin error codes with explicit values, grouped into bands: scope and limits 2–11,
 * accounts 31–46, organizations 61–71, UI settings 90–91, and permissions and roles 122–126.
 * Master data, attachments, farms, farm records, locations, silos, devices and licenses follow, up
 * to 953. Most Invalid/Duplicate pairs put Invalid first.
 */
namespace MILEZO.Shared.Plugins.Main.Error
{
    public enum SharedMainErrorCode
    {
        RequiredOrganizationOrFarm = 2,
        RequiredFarmOrObject = 3,
        RequiredFarmOrSilo = 4,
        RequiredFarmOrLocation = 5,
        MaxMailCreationExceed = 10,
        InvalidTimezone = 11,

        /// <summary>
        /// Account codes cover user lookup, email checks, three token kinds, new and old passwords
        /// with their empty variants, and a creation limit.
        /// </summary>
        InvalidUser = 31,
        EmailNotFound = 32,
        EmailNotAllowed = 33,
        NonUniqueEmail = 34,
        InvalidPwdResetToken = 36,
        InvalidConfirmEmailToken = 38,
        InvalidNotMyAccountToken = 39,
        VerifiedUser = 40,
        InvalidPassword = 41,
        InvalidOldPassword = 42,
        EmptyPassword = 43,
        EmptyOldPassword = 44,
        InvalidUserData = 45,
        MaxUserCreationExceed = 46,

        /// <summary>
        /// Organization codes 61–71 cover org ids, membership, tokens, user type changes and
        /// ownership.
        /// </summary>
        EmptyOrganizationId = 61,
        InvalidOrganization = 62,
        DuplicateOrgId = 63,
        AddedOrgUser = 64,
        InvalidToken = 65,
        InvalidOrgUser = 66,
        InvalidOrgUserId = 67,
        InvalidUserType = 68,
        UnchangedUserType = 69,
        AcceptedError = 70,
        OrganizationOwner = 71,

        InvalidUiSetting = 90,
        DuplicateUiSetting = 91,

        EmptyPermission = 122,
        InvalidPermissionCode = 123,
        InvalidAccessLevel = 124,
        InvalidRole = 125,
        DuplicateRole = 126,

        InvalidAnimalSupplier = 151,
        DuplicateAnimalSupplier = 152,
        InvalidAnimalCatcher = 153,
        DuplicateAnimalCatcher = 154,

        /// <summary>
        /// Breed, curve profile and feed curve share 181–190; both curve kinds add a Multiple...Id
        /// code after their Invalid/Duplicate pair.
        /// </summary>
        EmptyBreedName = 181,
        InvalidBreed = 182,
        DuplicateBreed = 183,
        InvalidProductionType = 184,
        InvalidCurveProfile = 185,
        DuplicateCurveProfile = 186,
        MultipleCurveProfileId = 187,
        InvalidFeedCurve = 188,
        DuplicateFeedCurve = 189,
        MultipleFeedCurveId = 190,

        /// <summary>
        /// From 211 to 571 each band begins at a multiple of 30 plus one, with Invalid there and
        /// Duplicate next; 243 and 273 are the only extras.
        /// </summary>
        InvalidDetergent = 211,
        DuplicateDetergent = 212,

        InvalidComponent = 241,
        DuplicateComponent = 242,
        InUsedComponent = 243,

        InvalidFeedSupplier = 271,
        DuplicateFeedSupplier = 272,
        InvalidMinMaxOrderAmount = 273,

        InvalidMedicament = 301,
        DuplicateMedicament = 302,

        InvalidVaccine = 331,
        DuplicateVaccine = 332,

        InvalidVeterinarian = 361,
        DuplicateVeterinarian = 362,

        InvalidOilSupplier = 391,
        DuplicateOilSupplier = 392,

        InvalidOil = 421,
        DuplicateOil = 422,

        InvalidServiceProvider = 451,
        DuplicateServiceProvider = 452,

        InvalidPesticide = 481,
        DuplicatePesticide = 482,
                
        InvalidGasService = 511,
        DuplicateGasService = 512,
                
        InvalidPowerService = 541,
        DuplicatePowerService = 542,
                
        InvalidWaterService = 571,
        DuplicateWaterService = 572,

        /// <summary>
        /// Here Duplicate is 601 and Invalid is 602, the reverse of most pairs, followed by object
        /// id, empty file, two size limits and read errors.
        /// </summary>
        DuplicateAttachment = 601,
        InvalidAttachment = 602,
        InvalidObjectId = 603,
        NoFileInAttachment = 604,
        AttachmentSizePerItemOverLimit = 605,
        AttachmentSizePerFarmOverLimit = 606,
        AttachmentReadError = 607,

        /// <summary>
        /// DuplicateFarm 632 also comes before InvalidFarm 640; the band holds limits on farms,
        /// houses and silos, plus farm member and contact person codes.
        /// </summary>
        EmptyFarmId = 631,
        DuplicateFarm = 632,
        ExceedMaxFarm = 634,        
        ExceedMaxHouse = 635,
        ExceedMaxSilo = 636,        
        InvalidFarmMember = 637,
        UneditableFarmMember = 638,
        InvalidContactPerson = 639,
        InvalidFarm = 640,

        /// <summary>
        /// From 661 many bands are only five numbers wide, and 741–746 step by one or two, so spare
        /// numbers between neighbours are few.
        /// </summary>
        InvalidVisit = 661,
        DuplicateVisit = 662,

        InvalidAlarm = 666,
        DuplicateAlarm = 667,

        InvalidHardwareIssue = 671,
        DuplicateHardwareIssue = 672,

        InvalidPowerFailure = 676,
        DuplicatePowerFailure = 677,

        InvalidLocation = 691,
        DuplicateLocation = 692,
        LocationHavingBatch = 693,
        LocationRegistered = 694,
        ParentLocationNotMapped = 695,
        InvalidParentLocation = 696,

        InvalidCleaning = 726,
        DuplicateCleaning = 727,

        InvalidCleaningDrinkingSystem = 731,
        DuplicateCleaningDrinkingSystem = 732,

        InvalidDisinfection = 736,
        DuplicateDisinfection = 737,

        InvalidPestControl = 741,
        DuplicatePestControl = 742,

        InvalidEmergencyPowerSupplyTest = 743,
        DuplicateEmergencyPowerSupplyTest = 744,

        InvalidTemperature = 745,

        InvalidHumidity = 746,

        InvalidSiloLocation = 751,

        /// <summary>
        /// Silo codes 761–763 stand apart from InvalidSiloLocation 751; feed delivery, fill level
        /// and silo care bands follow at 791–812.
        /// </summary>
        InvalidSilo = 761,
        DuplicateSilo = 762,
        SiloRegistered = 763,

        InvalidFeedDelivery = 791,
        DuplicateFeedDelivery = 792,
        InvalidFillLevelActivity = 796,
        DuplicateFillLevelActivity = 797,

        InvalidSiloMaintenance = 801,
        DuplicateSiloMaintenance = 802,

        InvalidSiloCleaning = 806,
        DuplicateSiloCleaning = 807,

        InvalidSiloDisinfection = 811,
        DuplicateSiloDisinfection = 812,

        LoadingSampleInProgress = 850,

        InvalidDisinfectant = 871,
        DuplicateDisinfectant = 872,

        InvalidSupplier = 901,
        DuplicateSupplier = 902,

        InvalidInternetService = 931,
        DuplicateInternetService = 932,

        /// <summary>
        /// Device codes also put Duplicate before Invalid, then tag and registration failures;
        /// license codes 951–953 close the enum.
        /// </summary>
        DuplicateDevice = 941,
        InvalidDevice = 942,
        DuplicateRegistrationTag = 943,
        RegisterDeviceFailed = 944,
        UpdateTagIdFailed = 945,

        //License error
        RequestLicenseFailed = 951,
        InvalidLicenseCode = 952,
        LicenseCodeUsed = 953,
    }
}
