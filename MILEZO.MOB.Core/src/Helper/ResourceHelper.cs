/*
 * Turns server resource paths into two answers: a display name taken from the generated string
 * resources, and the sync module group the path is filed under. GetName tries a switch of app,
 * farm-setting, house and species paths, then passes any other path to the private GetMainName,
 * whose switch holds the shared user, organization, farm, house, silo, master-data and assessment
 * paths. GetModuleType is a separate switch that does not call either name lookup, so the name
 * lists and the module list are kept in step by hand. Neither public method throws on an unknown
 * or null path: names fall back to an empty string and module groups to ModuleType.Unknown. The
 * class keeps no fields, so calls may come in any order.
 */
namespace MILEZO.MOB.Core.Helper
{
    /// <summary>
    /// Maps server resource paths to localized display names and to the sync module group each path
    /// belongs to. Both lookups are exact, case-sensitive string matches, so a path with a trailing
    /// slash or different casing falls through to the defaults.
    /// </summary>
    public static class ResourceHelper
    {
        #region Public Methods

        /// <summary>
        /// Gets the name for a given resource identifier
        /// </summary>
        /// <returns>The translated name.</returns>
        /// <param name="resourceId">Resource identifier.</param>
        public static string GetName(string resourceId)
        {
            // Paths for the app, farm-setting, house and species modules are matched here first;
            // anything else goes to GetMainName. A path listed in both switches always gets the
            // name from this one.
            switch (resourceId)
            {
                #region 0 ... App

                // Matching is on the whole string, so a path such as type/extra does not reach
                // this case; it falls through to GetMainName and ends with an empty name.
                case "type":
                    return Resources.Strings.ResourceId_Type;

                // The two version paths get separate names, one for the server and one for the
                // clients, while GetModuleType files both under ModuleType.Unknown with the other
                // app paths.
                case "versions/server":
                    return Resources.Strings.ResourceId_VersionServer;

                case "versions/clients":
                    return Resources.Strings.ResourceId_VersionClient;

                case "countries":
                    return Resources.Strings.ResourceId_Country;

                case "languages":
                    return Resources.Strings.ResourceId_Language;

                case "timezones":
                    return Resources.Strings.ResourceId_Timezone;

                #endregion 0 ... App

                #region 3 ... Farm

                // settings/uis is the only farm-region path named in this switch; the other farm
                // paths, such as farms or farms/members, are named in GetMainName instead.
                case "settings/uis":
                    return Resources.Strings.ResourceId_UiSetting;

                #endregion 3 ... Farm

                #region 4 ... House

                // Example: GetName("production/lightinputs") returns ResourceId_LightInput from
                // this case, and GetModuleType files the same path under ModuleType.House.
                case "production/lightinputs":
                    return Resources.Strings.ResourceId_LightInput;

                #endregion 4 ... House

                #region 6 ... Broiler

                // broiler/feedconsumptions and broiler/waterconsumptions have no case in this
                // region, so they reach GetMainName and are named there with house consumption
                // keys.
                case "broiler/deadbirds":
                    return Resources.Strings.ResourceId_BatchDeadBird;

                case "broiler/weights":
                    return Resources.Strings.ResourceId_BatchWeight;

                case "broiler/notes":
                    return Resources.Strings.ResourceId_BatchNote;

                case "broiler/moveins":
                    return Resources.Strings.ResourceId_BatchMoveIn;

                case "broiler/moveouts":
                    return Resources.Strings.ResourceId_BatchMoveOut;

                case "broiler/campylobacters":
                    return Resources.Strings.ResourceId_BatchCampylobacter;

                case "broiler/vaccinations":
                    return Resources.Strings.ResourceId_BatchVaccination;

                case "broiler/treatments":
                    return Resources.Strings.ResourceId_BatchTreatment;

                case "broiler/logs":
                    return Resources.Strings.ResourceId_BatchLog;

                // This path has no species prefix, yet it is named here. GetModuleType places it
                // under FarmData, not BroilerModule.
                case "batchreminders":
                    return Resources.Strings.ResourceId_BatchReminder;
                #endregion 6 ... Broiler

                #region 7 ... Turkey

                // Unlike broiler, turkey has a separate turkey/moves path and a
                // turkey/splitgenders path, each with its own name string.
                case "turkey/moveins":
                    return Resources.Strings.ResourceId_TurkeyMoveIn;

                case "turkey/moves":
                    return Resources.Strings.ResourceId_TurkeyMove;

                case "turkey/moveouts":
                    return Resources.Strings.ResourceId_TurkeyMoveOut;

                case "turkey/splitgenders":
                    return Resources.Strings.ResourceId_TurkeySplit;

                case "turkey/campylobacters":
                    return Resources.Strings.ResourceId_TurkeyCampylobacter;

                case "turkey/treatments":
                    return Resources.Strings.ResourceId_TurkeyTreatment;

                case "turkey/vaccinations":
                    return Resources.Strings.ResourceId_TurkeyVaccination;

                // Grit feeding is named only for turkey, while litter quality is named for both
                // turkey and duck; no other species prefix has either path in this switch.
                case "turkey/gritfeedings":
                    return Resources.Strings.ResourceId_TurkeyGritFeeding;

                case "turkey/maintainlitterqualities":
                    return Resources.Strings.ResourceId_TurkeyLitterQuality;

                // Turkey and duck house-empty paths share one display name, so the two cannot be
                // told apart by name alone.
                case "turkey/houseempties":
                    return Resources.Strings.ResourceId_HouseEmpty;

                // Dead birds, weights, feed, water and notes each have a turkey-specific string,
                // so the same suffix under another species prefix yields a different name.
                case "turkey/deadbirds":
                    return Resources.Strings.ResourceId_TurkeyDeadBird;

                case "turkey/weights":
                    return Resources.Strings.ResourceId_TurkeyWeight;

                case "turkey/feedconsumptions":
                    return Resources.Strings.ResourceId_TurkeyFeedConsumption;

                case "turkey/waterconsumptions":
                    return Resources.Strings.ResourceId_TurkeyWaterConsumption;

                case "turkey/notes":
                    return Resources.Strings.ResourceId_TurkeyNote;

                #endregion 7 ... Turkey

                #region 8 ... Duck
                // Duck has no splitgenders, campylobacters, gritfeedings or logs paths here; those
                // duck paths appear in no name switch and not in GetModuleType, so they return an
                // empty name and ModuleType.Unknown.
                case "duck/moveins":
                    return Resources.Strings.ResourceId_DuckMoveIn;

                case "duck/moves":
                    return Resources.Strings.ResourceId_DuckMove;

                case "duck/moveouts":
                    return Resources.Strings.ResourceId_DuckMoveOut;

                case "duck/treatments":
                    return Resources.Strings.ResourceId_DuckTreatment;

                case "duck/vaccinations":
                    return Resources.Strings.ResourceId_DuckVaccination;

                case "duck/maintainlitterqualities":
                    return Resources.Strings.ResourceId_DuckLitterQuality;

                // GetModuleType still separates the two house-empty paths, returning DuckBroiler
                // for this one and TurkeyBroiler for the turkey path.
                case "duck/houseempties":
                    return Resources.Strings.ResourceId_HouseEmpty;

                case "duck/deadbirds":
                    return Resources.Strings.ResourceId_DuckDeadBird;

                case "duck/weights":
                    return Resources.Strings.ResourceId_DuckWeight;

                case "duck/feedconsumptions":
                    return Resources.Strings.ResourceId_DuckFeedConsumption;

                case "duck/waterconsumptions":
                    return Resources.Strings.ResourceId_DuckWaterConsumption;

                case "duck/notes":
                    return Resources.Strings.ResourceId_DuckNote;

                #endregion 8 ... Duck

                #region 9 ... LayerCommercial

                // Layer commercial has egg weights and egg counts, which have no counterpart under
                // the other species prefixes.
                case "layercommercial/deadbirds":
                    return Resources.Strings.ResourceId_LayerCommercialDeadBird;

                case "layercommercial/weights":
                    return Resources.Strings.ResourceId_LayerCommercialWeight;

                case "layercommercial/eggweights":
                    return Resources.Strings.ResourceId_LayerCommercialEggWeight;

                case "layercommercial/eggcounts":
                    return Resources.Strings.ResourceId_LayerCommercialEggCount;
                case "layercommercial/notes":
                    return Resources.Strings.ResourceId_LayerCommercialNote;

                case "layercommercial/moveins":
                    return Resources.Strings.ResourceId_LayerCommercialMoveIn;

                case "layercommercial/moveouts":
                    return Resources.Strings.ResourceId_LayerCommercialMoveOut;

                case "layercommercial/vaccinations":
                    return Resources.Strings.ResourceId_LayerCommercialVaccination;

                case "layercommercial/treatments":
                    return Resources.Strings.ResourceId_LayerCommercialTreatment;

                // Feed and water consumptions here use ResourceId_LayerFeedConsumption and
                // ResourceId_LayerWaterConsumption, keys without the Commercial part that the
                // other strings in this region carry.
                case "layercommercial/feedconsumptions":
                    return Resources.Strings.ResourceId_LayerFeedConsumption;

                case "layercommercial/waterconsumptions":
                    return Resources.Strings.ResourceId_LayerWaterConsumption;

                case "layercommercial/logs":
                    return Resources.Strings.ResourceId_LayerCommercialLog;
                #endregion 9 ... LayerCommercial

                // Unknown paths end with an empty string from GetMainName, never null. Paths such
                // as broiler/houseempties, turkey/logs, duck/moves and
                // layercommercial/houseempties appear in neither name switch, so they also get an
                // empty name.
                default:
                    // The path is passed on unchanged, so GetMainName sees the same exact string;
                    // callers that need a match must trim or lowercase paths themselves.
                    return GetMainName(resourceId);
            }
        }

        /// <summary>
        /// Gets the module type a resource belongs to
        /// </summary>
        /// <returns>The module type.</returns>
        /// <param name="resourceId">Resource identifier.</param>
        public static global::MILEZO.MOB.Data.Sync.Model.ModuleType GetModuleType(string resourceId)
        {
            // A new resource path has to be added here as well as to a name switch. If it is
            // missing here it silently syncs under AppData.
            switch (resourceId)
            {
                #region      (0) Module type: AppData

                // Example: GetModuleType("countries") returns ModuleType.Unknown, the same value
                // the default branch gives, so a caller cannot tell an app path from an
                // unrecognised one by the result alone.
                case "type":
                case "versions/server":
                case "versions/clients":
                case "countries":
                case "languages":
                case "timezones":
                // These two paths are named only in GetMainName. Here they are grouped with the
                // app data.
                case "changedresources":
                case "historylogs":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.Unknown;
                #endregion (0) Module type: AppData

                #region      (1) Module type: UserData

                // The three user paths map to ModuleType.User; in GetMainName users and users/me
                // share ResourceId_User while users/me/data has its own key.
                case "users":
                case "users/me":
                case "users/me/data":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.User;
                #endregion (1) Module type: UserData

                #region      (2) Module type: OrganizationData

                // accessrights is grouped with the organization paths here but has no case in
                // either name switch, so GetName("accessrights") returns an empty string while its
                // module is ModuleType.Organization.
                case "organizations":
                case "organizations/users":
                case "accessrights":
                case "roles":
                case "roles/permissions/me":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.Organization;
                #endregion (2) Module type: OrganizationData

                #region      (3) Module type: FarmData

                // Although named in the Farm region of GetName, this path syncs with the farm
                // data.
                case "settings/uis":
                case "farms":
                case "farms/members":
                case "farms/alarms":
                case "farms/hardwareissues":
                case "farms/powerfailures":
                case "farms/visits":
                case "farms/fulllogs":

                // masterdata/animalcatchers is listed here but not in GetMainName, so it is filed
                // under ModuleType.Farm yet gets an empty name; every other master-data path in
                // this group has a name.
                case "masterdata/animalsuppliers":
                case "masterdata/animalcatchers":
                case "masterdata/components":
                case "masterdata/cleaningsubstances":
                case "masterdata/feedsuppliers":
                case "masterdata/veterinarians":
                case "masterdata/medicaments":
                case "masterdata/vaccines":
                // attachments and batchreminders are not farms or master data by path, yet both
                // return ModuleType.Farm.
                case "attachments":
                case "batchreminders":
                case "masterdata/serviceproviders":
                case "masterdata/oils":
                case "masterdata/oilsuppliers":
                case "masterdata/pesticides":
                case "masterdata/gasservices":
                case "masterdata/powerservices":
                case "masterdata/waterservices":
                case "masterdata/disinfectants":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.Farm;
                #endregion (3) Module type: FarmData

                #region      (4) Module type: HouseData

                // Every location path in this group, including emergencypowersupplytest in its
                // singular form, also has a name in GetMainName.
                case "locations":
                case "locations/cleanings":
                case "locations/cleaningdrinkingsystems":
                case "locations/disinfections":
                case "locations/emergencypowersupplytest":
                case "locations/pestcontrols":
                case "locations/logs":
                case "locations/humidities":
                case "locations/temperatures":
                // The light-input path starts with production/, yet it belongs to the house group,
                // matching its region in GetName.
                case "production/lightinputs":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.House;
                #endregion (4) Module type: HouseData

                #region      (5) Module type: SiloData

                // All eight silo paths, including silolocations without a slash, map to
                // ModuleType.Silo and each has a name in GetMainName.
                case "silos":
                case "silos/feeddeliveries":
                case "silos/filllevels":
                case "silos/maintenances":
                case "silos/cleanings":
                case "silos/disinfections":
                case "silos/logs":
                case "silolocations":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.Silo;
                #endregion (5) Module type: SiloData

                #region      (IV - 1) Broiler Module

                // Example: GetModuleType("broiler/notes") returns ModuleType.ChickenBroiler, and
                // GetName for the same path returns ResourceId_BatchNote from the Broiler region.
                case "broiler/deadbirds":
                case "broiler/weights":
                // Broiler feed and water paths are named as house consumptions in GetMainName, but
                // they sync with the broiler module.
                case "broiler/feedconsumptions":
                case "broiler/waterconsumptions":
                case "broiler/notes":
                case "broiler/moveins":
                case "broiler/moveouts":
                case "broiler/houseempties":
                case "broiler/campylobacters":
                case "broiler/vaccinations":
                case "broiler/treatments":
                case "broiler/logs":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.ChickenBroiler;
                #endregion (IV - 1) Broiler Module

                #region      (IV - 2) Turkey Module

                // The turkey list here has sixteen paths: the fifteen named in GetName's Turkey
                // region plus turkey/logs.
                case "turkey/moveins":
                case "turkey/moves":
                case "turkey/moveouts":
                case "turkey/splitgenders":
                case "turkey/campylobacters":
                case "turkey/treatments":
                case "turkey/vaccinations":
                case "turkey/gritfeedings":
                case "turkey/maintainlitterqualities":
                case "turkey/houseempties":
                case "turkey/logs":
                case "turkey/deadbirds":
                case "turkey/weights":
                case "turkey/feedconsumptions":
                case "turkey/waterconsumptions":
                case "turkey/notes":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.TurkeyBroiler;
                #endregion (IV - 2) Turkey Module

                #region      (IV - 3) Duck Module

                // Each of the twelve duck paths here also has a case in GetName's Duck region, so
                // the two lists match for this species.
                case "duck/moveins":
                case "duck/moves":
                case "duck/moveouts":
                case "duck/treatments":
                case "duck/vaccinations":
                case "duck/maintainlitterqualities":
                case "duck/houseempties":
                case "duck/deadbirds":
                case "duck/weights":
                case "duck/feedconsumptions":
                case "duck/waterconsumptions":
                case "duck/notes":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.DuckBroiler;
                #endregion (IV - 3) Duck Module

                #region      (IV - 4) LayerCommercial Module

                // Layer commercial lists thirteen paths here; all but layercommercial/houseempties
                // have names in GetName's LayerCommercial region.
                case "layercommercial/deadbirds":
                case "layercommercial/weights":
                case "layercommercial/eggweights":
                case "layercommercial/eggcounts":
                case "layercommercial/feedconsumptions":
                case "layercommercial/waterconsumptions":
                case "layercommercial/notes":

                case "layercommercial/moveins":
                case "layercommercial/moveouts":
                case "layercommercial/houseempties":

                case "layercommercial/vaccinations":
                case "layercommercial/treatments":

                case "layercommercial/logs":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.LayerCommercial;
                #endregion (IV - 4) LayerCommercial Module

                #region      (X) Assessment

                // The three assessment paths map to ModuleType.Assessment and are named in
                // GetMainName, the last group that switch checks before its default.
                case "assessments":
                case "assessments/answers":
                case "assessments/answergroups":
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.Assessment;
                #endregion (X) Assessment

                // Unrecognised paths, including null, fall back to AppData rather than failing, so
                // a typo in a path is not reported.
                default:
                    return global::MILEZO.MOB.Data.Sync.Model.ModuleType.Unknown;
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Gets the name for a given main resource identifier
        /// </summary>
        /// <returns>The translated name.</returns>
        /// <param name="resourceId">Resource identifier.</param>
        private static string GetMainName(string resourceId)
        {
            // Fallback name lookup for the shared, non-species resources. It is reached only when
            // GetName has no match.
            switch (resourceId)
            {
                // users and users/me resolve to the same ResourceId_User string, so the two paths
                // cannot be told apart by name.
                case "users":
                case "users/me":
                    return Resources.Strings.ResourceId_User;

                case "users/me/data":
                    return Resources.Strings.ResourceId_UserData;

                case "attachments":
                    return Resources.Strings.ResourceId_Attachment;

                case "organizations":
                    return Resources.Strings.ResourceId_Organizations;

                case "organizations/users":
                    return Resources.Strings.ResourceId_OrganizationUser;

                case "roles":
                    return Resources.Strings.ResourceId_Role;

                case "roles/permissions/me":
                    return Resources.Strings.ResourceId_RolePermissionMe;

                // Farm paths other than settings/uis are named here; settings/uis never reaches
                // this switch because GetName matches it first.
                case "farms":
                    return Resources.Strings.ResourceId_Farm;

                case "farms/members":
                    return Resources.Strings.ResourceId_FarmMember;

                case "farms/alarms":
                    return Resources.Strings.ResourceId_FarmAlarm;

                case "farms/hardwareissues":
                    return Resources.Strings.ResourceId_FarmHardwareIssue;

                case "farms/powerfailures":
                    return Resources.Strings.ResourceId_FarmPowerFailure;

                case "farms/visits":
                    return Resources.Strings.ResourceId_FarmVisit;

                case "farms/fulllogs":
                    return Resources.Strings.ResourceId_FarmFullLog;

                // The location paths are named with House keys, so locations resolves to
                // ResourceId_House.
                case "locations":
                    return Resources.Strings.ResourceId_House;

                case "locations/cleanings":
                    return Resources.Strings.ResourceId_HouseCleaning;

                case "locations/cleaningdrinkingsystems":
                    return Resources.Strings.ResourceId_HouseCleaningDrinkingSystem;

                case "locations/disinfections":
                    return Resources.Strings.ResourceId_HouseDisinfection;

                case "locations/pestcontrols":
                    return Resources.Strings.ResourceId_HousePestControl;

                case "locations/emergencypowersupplytest":
                    return Resources.Strings.ResourceId_HouseEmergencyPowerSupplyTest;

                case "locations/logs":
                    return Resources.Strings.ResourceId_HouseLog;

                // These two broiler paths are the only species-prefixed paths in this switch; they
                // reach it because GetName's Broiler region has no case for them.
                case "broiler/feedconsumptions":
                    return Resources.Strings.ResourceId_HouseFeedConsumption;

                case "broiler/waterconsumptions":
                    return Resources.Strings.ResourceId_HouseWaterConsumption;

                case "locations/humidities":
                    return Resources.Strings.ResourceId_HouseHumidity;

                case "locations/temperatures":
                    return Resources.Strings.ResourceId_HouseTemperature;

                case "silos":
                    return Resources.Strings.ResourceId_Silo;

                case "silos/feeddeliveries":
                    return Resources.Strings.ResourceId_SiloFeedDelivery;

                case "silos/filllevels":
                    return Resources.Strings.ResourceId_SiloFillLevel;

                case "silos/maintenances":
                    return Resources.Strings.ResourceId_SiloMaintenance;
                
                case "silos/cleanings":
                    return Resources.Strings.ResourceId_SiloCleaning;

                case "silos/disinfections":
                    return Resources.Strings.ResourceId_SiloDisinfection;

                case "silos/logs":
                    return Resources.Strings.ResourceId_SiloLog;

                // silolocations is named with a farm-level key, ResourceId_FarmSiloLocation, while
                // GetModuleType files it under ModuleType.Silo.
                case "silolocations":
                    return Resources.Strings.ResourceId_FarmSiloLocation;

                case "changedresources":
                    return Resources.Strings.ResourceId_ChangedResource;

                case "historylogs":
                    return Resources.Strings.ResourceId_History;

                case "masterdata/animalsuppliers":
                    return Resources.Strings.ResourceId_MasterDataAnimalSupplier;

                case "masterdata/components":
                    return Resources.Strings.ResourceId_MasterDataComponent;

                case "masterdata/cleaningsubstances":
                    return Resources.Strings.ResourceId_MasterDataCleaningSubstance;

                case "masterdata/feedsuppliers":
                    return Resources.Strings.ResourceId_MasterDataFeedSupplier;

                case "masterdata/veterinarians":
                    return Resources.Strings.ResourceId_MasterDataVeterinarian;

                case "masterdata/medicaments":
                    return Resources.Strings.ResourceId_MasterDataMedicament;

                case "masterdata/vaccines":
                    return Resources.Strings.ResourceId_MasterDataVaccine;

                // masterdata/serviceproviders maps to ResourceId_MasterDataServiceSupplier, a key
                // that does not follow the path's wording as the other master-data keys do.
                case "masterdata/serviceproviders":
                    return Resources.Strings.ResourceId_MasterDataServiceSupplier;

                case "masterdata/oils":
                    return Resources.Strings.ResourceId_MasterDataOil;

                case "masterdata/oilsuppliers":
                    return Resources.Strings.ResourceId_MasterDataOilSupplier;

                case "masterdata/pesticides":
                    return Resources.Strings.ResourceId_MasterDataPesticide;

                case "masterdata/gasservices":
                    return Resources.Strings.ResourceId_MasterDataGasService;

                case "masterdata/powerservices":
                    return Resources.Strings.ResourceId_MasterDataPowerService;

                case "masterdata/waterservices":
                    return Resources.Strings.ResourceId_MasterDataWaterService;

                case "masterdata/disinfectants":
                    return Resources.Strings.ResourceId_MasterDataDisinfectant;

                // Example: GetName("assessments/answers") misses every case in GetName, reaches
                // its default, and gets ResourceId_AssessmentAnswer from the case below.
                case "assessments":
                    return Resources.Strings.ResourceId_Assessment;

                case "assessments/answers":
                    return Resources.Strings.ResourceId_AssessmentAnswer;
                case "assessments/answergroups":
                    return Resources.Strings.ResourceId_AssessmentAnswerGroup;
                // An empty string signals an unknown path to callers. It is not null.
                default:
                    return string.Empty;
            }
        }
        #endregion Private Methods
    }
}
