/*
 * Holds the fixed names used to locate bundled demo data: one root folder name, a default language
 * subfolder, and one file name per kind of record. Every member is static, so callers read the
 * names straight off the class without an instance. DemoDataManager joins the helper's parent demo
 * folder, DEMO_DATA_FOLDER, a language subfolder and one of these file names into the path it
 * reads. None of the file names carries a directory part, so the same name resolves inside
 * whichever language folder is chosen.
 */
using MILEZO.Shared.Core.Data.Language;

namespace MILEZO.MOB.Core.DataLoader
{
    /// <summary>
    /// Static readonly fields are set in declaration order the first time the class is used, which
    /// matters only for the last field, whose value comes from Languages.
    /// </summary>
    public class DemoDataJson
    {
        /// <summary>
        /// Has nothing to set up, since all the names are static.
        /// </summary>
        public DemoDataJson()
        {
        }

        /// <summary>
        /// Root folder for demo data below the helper's DemoParentFolder. Because of the trailing
        /// slash, Path.Combine adds no second separator, so a parent P, a language folder L and a
        /// file F give P/Demo/L/F.
        /// </summary>
        public static readonly string DEMO_DATA_FOLDER = "Demo/";
        /// <summary>
        /// A settings file and a plain-text list, the only names here that are not record files;
        /// like the rest they hold no folder part, so a caller supplies the folder.
        /// </summary>
        public static readonly string DEMO_DATA_SETTING = "demo-version.json";
        public static readonly string DEMO_DATA_FILE_LIST = "FileList.txt";

        /// <summary>
        /// Demo user record. ReadJsonAs deserializes any of these files into whatever type T the
        /// caller asks for, so each file's JSON shape must match that type.
        /// </summary>
        public static readonly string DEMO_USER = "User.json";

        /// <summary>
        /// Organization data and its membership links; OrganizationUserMe is a separate file from
        /// OrganizationUser, so the two are read independently.
        /// </summary>
        public static readonly string DEMO_ORGANIZATION = "Organization.json";
        public static readonly string DEMO_ORGANIZATION_USER = "OrganizationUser.json";
        public static readonly string DEMO_ORGANIZATION_USER_ME = "OrganizationUserMe.json";


        /// <summary>
        /// Farm-level records: the farm itself, its members, alarms, hardware issues, power
        /// failures and visits, each in its own file.
        /// </summary>
        public static readonly string DEMO_FARM = "Farm.json";
        public static readonly string DEMO_FARM_MEMBER = "FarmMember.json";
        public static readonly string DEMO_FARM_ALARM = "FarmAlarm.json";
        public static readonly string DEMO_FARM_HARDWARE_ISSUE = "FarmHardwareIssue.json";
        public static readonly string DEMO_FARM_POWER_FAILURE = "FarmPowerFailure.json";
        public static readonly string DEMO_FARM_VISIT = "FarmVisit.json";


        /// <summary>
        /// Location records, plus the cleaning, drinking-system cleaning, disinfection and
        /// pest-control records for locations.
        /// </summary>
        public static readonly string DEMO_LOCATION = "Location.json";
        public static readonly string DEMO_LOCATION_CLEANING = "LocationCleaning.json";
        public static readonly string DEMO_LOCATION_CLEANING_DRINKING_SYSTEM = "LocationCleaningDrinkingSystem.json";
        public static readonly string DEMO_LOCATION_DISINFECTION = "LocationDisinfection.json";
        public static readonly string DEMO_LOCATION_PESTCONTROL = "LocationPestControl.json";


        /// <summary>
        /// Silos, their link to locations in SiloLocation, and the silo files for cleaning,
        /// disinfection, feed deliveries, fill levels and maintenance.
        /// </summary>
        public static readonly string DEMO_SILO = "Silo.json";
        public static readonly string DEMO_SILO_LOCATION = "SiloLocation.json";
        public static readonly string DEMO_SILO_CLEANING = "SiloCleaning.json";
        public static readonly string DEMO_SILO_DISINFECTION = "SiloDisinfection.json";
        public static readonly string DEMO_SILO_FEED_DELIVERY = "SiloFeedDelivery.json";
        public static readonly string DEMO_SILO_FILL_LEVEL = "SiloFillLevel.json";
        public static readonly string DEMO_SILO_MAINTENANCE = "SiloMaintenance.json";

        /// <summary>
        /// Reference lists such as alarms, catchers, suppliers and breeds, with BreedDailyGoal kept
        /// in its own file next to Breed.
        /// </summary>
        public static readonly string DEMO_ALARM = "Alarm.json";
        public static readonly string DEMO_ANIMAL_CATCHER = "AnimalCatcher.json";
        public static readonly string DEMO_ANIMAL_SUPPLIER = "AnimalSupplier.json";
        public static readonly string DEMO_BREED = "Breed.json";
        public static readonly string DEMO_BREED_DAILY_GOAL = "BreedDailyGoal.json";

        /// <summary>
        /// More reference lists: substances, components, medicaments, vaccines, service providers
        /// and utility services, one file each.
        /// </summary>
        public static readonly string DEMO_CLEANING_SUBSTANCE = "CleaningSubstance.json";
        public static readonly string DEMO_COMPONENT = "Component.json";
        public static readonly string DEMO_FEED_SUPPLIER = "FeedSupplier.json";
        public static readonly string DEMO_MEDICAMENT = "Medicament.json";
        public static readonly string DEMO_VACCINE = "Vaccine.json";
        public static readonly string DEMO_VETERINARIAN = "Veterinarian.json";
        public static readonly string DEMO_SERVICE_PROVIDER = "ServiceProvider.json";
        public static readonly string DEMO_OIL = "Oil.json";
        public static readonly string DEMO_OIL_SUPPLIER = "OilSupplier.json";
        public static readonly string DEMO_PESTICIDE = "Pesticide.json";
        public static readonly string DEMO_GAS_SERVICE = "GasService.json";
        public static readonly string DEMO_POWER_SERVICE = "PowerService.json";
        public static readonly string DEMO_WATER_SERVICE = "WaterService.json";
        public static readonly string DEMO_DISINFECTANT = "Disinfectant.json";
        public static readonly string DEMO_INTERNET_SERVICE = "InternetService.json";
        public static readonly string DEMO_SUPPLIER = "Supplier.json";

        /// <summary>
        /// Broiler files. The species groups below share this pattern of campylobacter, empty
        /// house, move in and out, treatment, vaccination, dead birds, feed, humidity, temperature,
        /// water and weight files.
        /// </summary>
        public static readonly string DEMO_BROILER_CAMPYLOBACTER = "BroilerCampylobacter.json";
        public static readonly string DEMO_BROILER_HOUSE_EMPTY = "BroilerHouseEmpty.json";
        public static readonly string DEMO_BROILER_MOVEIN = "BroilerMoveIn.json";
        public static readonly string DEMO_BROILER_MOVEOUT = "BroilerMoveOut.json";
        public static readonly string DEMO_BROILER_TREATMENT = "BroilerTreatment.json";
        public static readonly string DEMO_BROILER_VACCINATION = "BroilerVaccination.json";
        public static readonly string DEMO_BROILER_DEAD_BIRD = "BroilerDeadBird.json";
        public static readonly string DEMO_BROILER_FEED_CONSUMPTION = "BroilerFeedConsumption.json";
        public static readonly string DEMO_BROILER_HUMIDITY = "BroilerHumidity.json";
        public static readonly string DEMO_BROILER_TEMPERATURE = "BroilerTemperature.json";
        public static readonly string DEMO_BROILER_WATER_CONSUMPTION = "BroilerWaterConsumption.json";
        public static readonly string DEMO_BROILER_WEIGHT = "BroilerWeight.json";

        /// <summary>
        /// Turkey files add grit feeding, litter quality, a general move file and gender splitting,
        /// none of which the broiler set has.
        /// </summary>
        public static readonly string DEMO_TURKEY_CAMPYLOBACTER = "TurkeyCampylobacter.json";
        public static readonly string DEMO_TURKEY_GRIT_FEEDING = "TurkeyGritFeeding.json";
        public static readonly string DEMO_TURKEY_HOUSE_EMPTY = "TurkeyHouseEmpty.json";
        public static readonly string DEMO_TURKEY_MAINTAIN_LITTER_QUALITY = "TurkeyMaintainLitterQuality.json";
        public static readonly string DEMO_TURKEY_MOVE = "TurkeyMove.json";
        public static readonly string DEMO_TURKEY_MOVEIN = "TurkeyMoveIn.json";
        public static readonly string DEMO_TURKEY_MOVEOUT = "TurkeyMoveOut.json";
        public static readonly string DEMO_TURKEY_SPLIT_GENDER = "TurkeySplitGender.json";
        public static readonly string DEMO_TURKEY_TREATMENT = "TurkeyTreatment.json";
        public static readonly string DEMO_TURKEY_VACCINATION = "TurkeyVaccination.json";
        public static readonly string DEMO_TURKEY_DEAD_BIRD = "TurkeyDeadBird.json";
        public static readonly string DEMO_TURKEY_FEED_CONSUMPTION = "TurkeyFeedConsumption.json";
        public static readonly string DEMO_TURKEY_HUMIDITY = "TurkeyHumidity.json";
        public static readonly string DEMO_TURKEY_TEMPERATURE = "TurkeyTemperature.json";
        public static readonly string DEMO_TURKEY_WATER_CONSUMPTION = "TurkeyWaterConsumption.json";
        public static readonly string DEMO_TURKEY_WEIGHT = "TurkeyWeight.json";

        /// <summary>
        /// Duck files follow the broiler set plus one general move file.
        /// </summary>
        public static readonly string DEMO_DUCK_CAMPYLOBACTER = "DuckCampylobacter.json";
        public static readonly string DEMO_DUCK_HOUSE_EMPTY = "DuckHouseEmpty.json";
        public static readonly string DEMO_DUCK_MOVE = "DuckMove.json";
        public static readonly string DEMO_DUCK_MOVEIN = "DuckMoveIn.json";
        public static readonly string DEMO_DUCK_MOVEOUT = "DuckMoveOut.json";
        public static readonly string DEMO_DUCK_TREATMENT = "DuckTreatment.json";
        public static readonly string DEMO_DUCK_VACCINATION = "DuckVaccination.json";
        public static readonly string DEMO_DUCK_DEAD_BIRD = "DuckDeadBird.json";
        public static readonly string DEMO_DUCK_FEED_CONSUMPTION = "DuckFeedConsumption.json";
        public static readonly string DEMO_DUCK_HUMIDITY = "DuckHumidity.json";
        public static readonly string DEMO_DUCK_TEMPERATURE = "DuckTemperature.json";
        public static readonly string DEMO_DUCK_WATER_CONSUMPTION = "DuckWaterConsumption.json";
        public static readonly string DEMO_DUCK_WEIGHT = "DuckWeight.json";

        /// <summary>
        /// Constant names say LAYER_COMMERCIAL while the file names start with Layer, so searching
        /// by file name needs the shorter prefix.
        /// </summary>
        public static readonly string DEMO_LAYER_COMMERCIAL_CAMPYLOBACTER = "LayerCampylobacter.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_HOUSE_EMPTY = "LayerHouseEmpty.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_MOVEIN = "LayerMoveIn.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_MOVEOUT = "LayerMoveOut.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_TREATMENT = "LayerTreatment.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_VACCINATION = "LayerVaccination.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_DEAD_BIRD = "LayerDeadBird.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_FEED_CONSUMPTION = "LayerFeedConsumption.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_HUMIDITY = "LayerHumidity.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_TEMPERATURE = "LayerTemperature.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_WATER_CONSUMPTION = "LayerWaterConsumption.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_WEIGHT = "LayerWeight.json";
        /// <summary>
        /// Only the layer set has egg weight and egg count files.
        /// </summary>
        public static readonly string DEMO_LAYER_COMMERCIAL_EGG_WEIGHT = "LayerEggWeight.json";
        public static readonly string DEMO_LAYER_COMMERCIAL_EGG_COUNT = "LayerEggCount.json";

        /// <summary>
        /// Curve profiles and their feed, feed value, water, climate, egg and liveability files,
        /// each read on its own.
        /// </summary>
        public static readonly string DEMO_CURVEPROFILE = "CurveProfile.json";
        public static readonly string DEMO_CURVEPROFILE_FEED = "CurveProfileFeed.json";
        public static readonly string DEMO_CURVEPROFILE_FEEDVALUE = "CurveProfileFeedValue.json";
        public static readonly string DEMO_CURVEPROFILE_WATERVALUE = "CurveProfileWaterValue.json";
        public static readonly string DEMO_CURVEPROFILE_CLIMATEVALUE = "CurveProfileClimateValue.json";
        public static readonly string DEMO_CURVEPROFILE_EGGVALUE = "CurveProfileEggValue.json";
        public static readonly string DEMO_CURVEPROFILE_LIVEABILITY = "CurveProfileLiveability.json";

        /// <summary>
        /// Batch records, kept apart from the species-specific files.
        /// </summary>
        public static readonly string DEMO_BATCH = "Batch.json";


        /// <summary>
        /// Subfolder used when no language is given or the given one is rejected. It takes the
        /// value of Languages.DEFAULT_LANGUAGE, so changing that default also changes where
        /// fallback demo files are read from.
        /// </summary>
        public static readonly string DEMO_LANGUAGE_FOLDER_DEFAULT = Languages.DEFAULT_LANGUAGE;
    }
}
