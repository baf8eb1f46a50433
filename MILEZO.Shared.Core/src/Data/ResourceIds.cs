/*
 * ResourceIds keeps the server routes as relative paths in const strings, with no methods and no
 * state. Most paths begin with a resource group such as farms, locations, silos or a species
 * prefix, followed by one sub-resource segment. Callers build their request address from these
 * constants. Because the fields are const, C# copies each value into every assembly that reads it
 * when that assembly is compiled. An edited path therefore reaches a consumer only once that
 * consumer has been rebuilt.
 */
namespace MILEZO.Shared.Core.Data
{
    using System;

    /// <summary>
    /// Relative server resource paths; each value is the route clients call, so renaming a string
    /// changes the endpoint.
    /// </summary>
    public static class ResourceIds
    {
        /// <summary>
        /// Obsolete paths stay so older clients and builds still compile.
        /// </summary>
        [Obsolete]
        public const string BROILER                              = "broilerbatches";
        /// <summary>
        /// Obsolete is given no message and is not marked as an error, so any use of these
        /// constants still compiles, with only a warning.
        /// </summary>
        [Obsolete]
        public const string API_RESOURCES_INFO                   = "apiresourcesinfos";
        /// <summary>
        /// This version route carries Obsolete like the constant above, so referencing it draws the
        /// same compile warning.
        /// </summary>
        [Obsolete]
        public const string BREED                                = "masterdata/breeds";
        /// <summary>
        /// Breeds sit under the masterdata prefix, but unlike the other master data entries this
        /// path carries Obsolete.
        /// </summary>
        [Obsolete]
        public const string BREED_DAILYGOAL                      = "masterdata/breeds/dailygoals";
        
        
        // CommonCore
        public const string TYPE                                 = "type";
        /// <summary>
        /// Resource paths for the server version and the minimum supported client versions.
        /// </summary>
        public const string VERSION_SERVER                       = "versions/server";
        /// <summary>
        /// VERSION_SERVER and VERSION_CLIENTS share the versions segment and differ only in their
        /// last segment.
        /// </summary>
        public const string VERSION_CLIENTS                      = "versions/clients";
        /// <summary>
        /// Countries, languages and timezones are single top-level segments with no group prefix.
        /// </summary>
        public const string COUNTRY                              = "countries";
        public const string LANGUAGE                             = "languages";
        public const string TIMEZONE                             = "timezones";
        /// <summary>
        /// Devices is a top-level path, not a sub-resource of farms or locations.
        /// </summary>
        public const string DEVICE                               = "devices";

        /// <summary>
        /// ADMIN_PERMISSION below extends this prefix with permissions/me.
        /// </summary>
        public const string ADMIN_USER                           = "adminusers";
        /// <summary>
        /// The "me" suffix selects the calling user's own record or permissions.
        /// </summary>
        public const string ADMIN_PERMISSION                     = "adminusers/permissions/me";
        /// <summary>
        /// Attachments is a single top-level segment, not nested under any other resource.
        /// </summary>
        public const string ATTACHMENT                           = "attachments";

        public const string USER                                 = "users";
        /// <summary>
        /// These user action routes all sit under the users prefix, each adding one action segment.
        /// </summary>
        public const string USER_CHANGE_EMAIL                    = "users/changeemail";
        public const string USER_CHANGE_PASWORD                  = "users/changepassword";
        public const string USER_FORGOT_PASWORD                  = "users/forgotpassword";
        public const string USER_RESEND_CONFIRMATION             = "users/resendconfirmation";
        public const string USER_VALIDATE_EMAIL                  = "users/validateemail";
        /// <summary>
        /// This path is the users prefix plus the me segment.
        /// </summary>
        public const string USER_ME                              = "users/me";
        /// <summary>
        /// This path adds data to USER_ME, so USER_ME + "/data" gives the same string,
        /// users/me/data.
        /// </summary>
        public const string USER_DATA                            = "users/me/data";

        public const string ORGANIZATION                         = "organizations";
        /// <summary>
        /// Organization members are nested one level below organizations.
        /// </summary>
        public const string ORGANIZATION_USER                    = "organizations/users";
        /// <summary>
        /// Scoped to the calling user within organizations.
        /// </summary>
        public const string ORGANIZATION_USER_ME                 = "organizations/users/me";
        /// <summary>
        /// Roles is a top-level prefix, with role permissions nested beneath it.
        /// </summary>
        public const string ROLE                                 = "roles";
        public const string ROLE_PERMISSION                      = "roles/permissions";
        /// <summary>
        /// This path follows the same "me" suffix pattern as ADMIN_PERMISSION and
        /// ORGANIZATION_USER_ME, but under roles.
        /// </summary>
        public const string ROLE_PERMISSION_ME                   = "roles/permissions/me";
        public const string ACCESS_RIGHT                         = "accessrights";
        /// <summary>
        /// Farms is the prefix for the farm sub-resources below, from members through fulllogs.
        /// </summary>
        public const string FARM                                 = "farms";
        public const string FARM_MEMBER                          = "farms/members";
        public const string FARM_ALARM                           = "farms/alarms";
        public const string FARM_HARDWARE_ISSUE                  = "farms/hardwareissues";
        public const string FARM_POWER_FAILURE                   = "farms/powerfailures";
        public const string FARM_VISIT                           = "farms/visits";
        /// <summary>
        /// The segment fulllogs is written as one word, unlike the plain logs segment used by
        /// locations and silos.
        /// </summary>
        public const string FARM_FULLLOG                         = "farms/fulllogs";

        /// <summary>
        /// Locations is the prefix for the cleaning, hygiene, log, sensor and aggregate paths that
        /// follow.
        /// </summary>
        public const string LOCATION                             = "locations";
        public const string LOCATION_CLEANING                    = "locations/cleanings";
        public const string LOCATION_CLEANING_DRINKING_SYSTEM    = "locations/cleaningdrinkingsystems";
        public const string LOCATION_DISINFECTION                = "locations/disinfections";
        public const string LOCATION_PEST_CONTROL                = "locations/pestcontrols";
        /// <summary>
        /// LOCATION_LOG uses the same logs segment as SILO_LOG and the species log routes.
        /// </summary>
        public const string LOCATION_LOG                         = "locations/logs";

        /// <summary>
        /// Singular segment, unlike the plural names used by its sibling resources.
        /// </summary>
        public const string LOCATION_EMERGENCY_POWER_SUPPLY_TEST = "locations/emergencypowersupplytest";

        /// <summary>
        /// These plain reading paths are also the bases of the aggregate routes. For example,
        /// LOCATION_HUMIDITY + "/machine_aggregate/hourly" is equal to
        /// LOCATION_HUMIDITY_HOURLY_AGGREGATED.
        /// </summary>
        public const string LOCATION_HUMIDITY                    = "locations/humidities";
        public const string LOCATION_TEMPERATURE                 = "locations/temperatures";

        /// <summary>
        /// Aggregates come at three sizes: 15min, hourly and daily, all under machine_aggregate.
        /// </summary>
        public const string LOCATION_AMMONIA_15MIN_AGGREGATED    = "locations/ammonias/machine_aggregate/15min";
        /// <summary>
        /// The hourly route differs from the 15min route only in its last segment, and daily
        /// follows the same pattern.
        /// </summary>
        public const string LOCATION_AMMONIA_HOURLY_AGGREGATED   = "locations/ammonias/machine_aggregate/hourly";
        public const string LOCATION_AMMONIA_DAILY_AGGREGATED    = "locations/ammonias/machine_aggregate/daily";

        /// <summary>
        /// The reading segment here is co2s, in its plural form like the others.
        /// </summary>
        public const string LOCATION_CO2_15MIN_AGGREGATED        = "locations/co2s/machine_aggregate/15min";
        public const string LOCATION_CO2_HOURLY_AGGREGATED       = "locations/co2s/machine_aggregate/hourly";
        public const string LOCATION_CO2_DAILY_AGGREGATED        = "locations/co2s/machine_aggregate/daily";

        /// <summary>
        /// These humidity aggregates extend LOCATION_HUMIDITY in the same way as the ammonia and
        /// CO2 routes above.
        /// </summary>
        public const string LOCATION_HUMIDITY_15MIN_AGGREGATED   = "locations/humidities/machine_aggregate/15min";
        public const string LOCATION_HUMIDITY_HOURLY_AGGREGATED  = "locations/humidities/machine_aggregate/hourly";
        public const string LOCATION_HUMIDITY_DAILY_AGGREGATED   = "locations/humidities/machine_aggregate/daily";

        /// <summary>
        /// The _sensor suffix gives the per-sensor variant next to the plain location aggregates
        /// below.
        /// </summary>
        public const string LOCATION_TEMPERATURE_15MIN_SENSOR_AGGREGATED  = "locations/temperatures/machine_aggregate/15min_sensor";
        /// <summary>
        /// Sensor and location aggregates differ only in the _sensor suffix of the last segment, so
        /// hourly_sensor and hourly are separate routes.
        /// </summary>
        public const string LOCATION_TEMPERATURE_HOURLY_SENSOR_AGGREGATED = "locations/temperatures/machine_aggregate/hourly_sensor";
        /// <summary>
        /// The daily_sensor route pairs with LOCATION_TEMPERATURE_DAILY_AGGREGATED below, which has
        /// the same prefix.
        /// </summary>
        public const string LOCATION_TEMPERATURE_DAILY_SENSOR_AGGREGATED  = "locations/temperatures/machine_aggregate/daily_sensor";

        /// <summary>
        /// These location aggregates extend LOCATION_TEMPERATURE with machine_aggregate and a size.
        /// </summary>
        public const string LOCATION_TEMPERATURE_15MIN_AGGREGATED = "locations/temperatures/machine_aggregate/15min";
        public const string LOCATION_TEMPERATURE_HOURLY_AGGREGATED = "locations/temperatures/machine_aggregate/hourly";
        public const string LOCATION_TEMPERATURE_DAILY_AGGREGATED = "locations/temperatures/machine_aggregate/daily";

        /// <summary>
        /// Weight, water and feed come only at hourly and daily sizes, with no 15min path.
        /// </summary>
        public const string LOCATION_WEIGHT_HOURLY_AGGREGATED = "locations/weights/machine_aggregate/hourly";
        /// <summary>
        /// The weight segment is weights; the water and feed routes below use waterconsumptions and
        /// feedconsumptions instead.
        /// </summary>
        public const string LOCATION_WEIGHT_DAILY_AGGREGATED  = "locations/weights/machine_aggregate/daily";

        /// <summary>
        /// The constant name says WATER, but the path segment is waterconsumptions, the same word
        /// the species routes use.
        /// </summary>
        public const string LOCATION_WATER_HOURLY_AGGREGATED  = "locations/waterconsumptions/machine_aggregate/hourly";
        public const string LOCATION_WATER_DAILY_AGGREGATED   = "locations/waterconsumptions/machine_aggregate/daily";

        /// <summary>
        /// The constant name says FEED, but the path segment is feedconsumptions.
        /// </summary>
        public const string LOCATION_FEED_HOURLY_AGGREGATED   = "locations/feedconsumptions/machine_aggregate/hourly";
        public const string LOCATION_FEED_DAILY_AGGREGATED    = "locations/feedconsumptions/machine_aggregate/daily";

        /// <summary>
        /// Pressure has all three sizes, 15min, hourly and daily.
        /// </summary>
        public const string LOCATION_PRESSURE_15MIN_AGGREGATED = "locations/pressures/machine_aggregate/15min";
        public const string LOCATION_PRESSURE_HOURLY_AGGREGATED = "locations/pressures/machine_aggregate/hourly";
        public const string LOCATION_PRESSURE_DAILY_AGGREGATED  = "locations/pressures/machine_aggregate/daily";

        /// <summary>
        /// Light has all three sizes as well.
        /// </summary>
        public const string LOCATION_LIGHT_15MIN_AGGREGATED     = "locations/lights/machine_aggregate/15min";
        /// <summary>
        /// The constant is named LIGTH, but the path string it holds is lights.
        /// </summary>
        public const string LOCATION_LIGTH_HOURLY_AGGREGATED    = "locations/lights/machine_aggregate/hourly";
        /// <summary>
        /// The daily light constant is spelled LIGHT, like the 15min one.
        /// </summary>
        public const string LOCATION_LIGHT_DAILY_AGGREGATED     = "locations/lights/machine_aggregate/daily";

        /// <summary>
        /// These eggcounts aggregates live under locations. They are separate from
        /// LAYER_COMMERCIAL_EGGCOUNT, which sits under the layercommercial prefix.
        /// </summary>
        public const string LOCATION_EGGCOUNT_15MIN_AGGREGATED     = "locations/eggcounts/machine_aggregate/15min";
        public const string LOCATION_EGGCOUNT_HOURLY_AGGREGATED    = "locations/eggcounts/machine_aggregate/hourly";
        public const string LOCATION_EGGCOUNT_DAILY_AGGREGATED     = "locations/eggcounts/machine_aggregate/daily";

        /// <summary>
        /// Silos is the prefix for the six sub-resources below, from feeddeliveries through logs.
        /// </summary>
        public const string SILO                                 = "silos";
        /// <summary>
        /// Feed deliveries hang under silos, apart from the feedmanagement order routes.
        /// </summary>
        public const string SILO_FEED_DELIVERY                   = "silos/feeddeliveries";
        public const string SILO_FILL_LEVEL                      = "silos/filllevels";
        public const string SILO_MAINTENANCE                     = "silos/maintenances";
        public const string SILO_CLEANING                        = "silos/cleanings";
        public const string SILO_DISINFECTION                    = "silos/disinfections";
        /// <summary>
        /// SILO_LOG follows the same logs pattern as LOCATION_LOG.
        /// </summary>
        public const string SILO_LOG                             = "silos/logs";

        /// <summary>
        /// Top-level path, separate from the silos resources.
        /// </summary>
        public const string SILO_LOCATION                        = "silolocations";

        /// <summary>
        /// Feed management suppliers; not the same path as masterdata/feedsuppliers.
        /// </summary>
        public const string FM_FEED_SUPPLIER                     = "feedmanagement/suppliers";
        /// <summary>
        /// FEED_ORDER is the parent of the three status routes below.
        /// </summary>
        public const string FEED_ORDER                           = "feedmanagement/orders";
        /// <summary>
        /// Order status sub-resources under feedmanagement/orders.
        /// </summary>
        public const string FEED_ORDER_CONFIRMED                 = "feedmanagement/orders/confirmed";
        /// <summary>
        /// Each status route adds one segment to FEED_ORDER: confirmed, delivered or rejected.
        /// </summary>
        public const string FEED_ORDER_DELIVERED                 = "feedmanagement/orders/delivered";
        public const string FEED_ORDER_REJECTED                  = "feedmanagement/orders/rejected";

        /// <summary>
        /// Support and status share the emails prefix.
        /// </summary>
        public const string EMAIL_SUPPORT                        = "emails/support";
        public const string EMAIL_STATUS                         = "emails/status";

        /// <summary>
        /// The last segment is the plural uis.
        /// </summary>
        public const string SETTING_UI                           = "settings/uis";
        public const string CHANGED_RESOURCE                     = "changedresources";
        /// <summary>
        /// The constant is HISTORY, but the path is historylogs.
        /// </summary>
        public const string HISTORY                              = "historylogs";
        /// <summary>
        /// This path has two segments with climate first; no other route here uses the climate
        /// prefix.
        /// </summary>
        public const string CLIMATE_OVERVIEW                     = "climate/overview";

        /// <summary>
        /// Root for the master data lists; the entries below append to it.
        /// </summary>
        public const string MASTER_DATA        = "masterdata";
        /// <summary>
        /// Each of these appends one segment to MASTER_DATA, so MASTER_DATA + "/companies" equals
        /// COMPANY.
        /// </summary>
        public const string ANIMAL_CATCHER     = "masterdata/animalcatchers";
        public const string ANIMAL_SUPPLIER    = "masterdata/animalsuppliers";
        public const string COMPANY            = "masterdata/companies";
        public const string COMPONENT          = "masterdata/components";

        /// <summary>
        /// Curve profile value resources, each a sub-path of curveprofiles.
        /// </summary>
        public const string CURVEPROFILE       = "curveprofiles";
        /// <summary>
        /// These value paths are nested under CURVEPROFILE rather than under masterdata.
        /// </summary>
        public const string CURVEPROFILE_CLIMATEVALUE = "curveprofiles/climatevalues";
        public const string CURVEPROFILE_EGGVALUE = "curveprofiles/eggvalues";
        public const string CURVEPROFILE_FEED = "curveprofiles/feeds";
        public const string CURVEPROFILE_FEEDVALUE = "curveprofiles/feedvalues";
        public const string CURVEPROFILE_LIGHTVALUE = "curveprofiles/lightvalues";
        public const string CURVEPROFILE_LIVEABILITY = "curveprofiles/liveabilities";
        public const string CURVEPROFILE_WATERVALUE = "curveprofiles/watervalues";

        /// <summary>
        /// The constant is DETERGENT, but the path segment is cleaningsubstances.
        /// </summary>
        public const string DETERGENT          = "masterdata/cleaningsubstances";
        public const string DISINFECTANT       = "masterdata/disinfectants";
        /// <summary>
        /// FEED_SUPPLIER is the masterdata route, separate from FM_FEED_SUPPLIER under
        /// feedmanagement.
        /// </summary>
        public const string FEED_SUPPLIER      = "masterdata/feedsuppliers";
        public const string GAS_SERVICE        = "masterdata/gasservices";
        public const string INTERNET_SERVICE   = "masterdata/internetservices";
        public const string MEDICAMENT         = "masterdata/medicaments";
        public const string OIL                = "masterdata/oils";
        public const string OIL_SUPPLIER       = "masterdata/oilsuppliers";
        public const string PESTICIDE          = "masterdata/pesticides";
        public const string POWER_SERVICE      = "masterdata/powerservices";
        /// <summary>
        /// SERVICEPROVIDER and SUPPLIER are both plain masterdata lists.
        /// </summary>
        public const string SERVICEPROVIDER    = "masterdata/serviceproviders";
        public const string SUPPLIER           = "masterdata/suppliers";
        public const string WATER_SERVICE      = "masterdata/waterservices";
        public const string VACCINE            = "masterdata/vaccines";
        public const string VETERINARIAN       = "masterdata/veterinarians";

        /// <summary>
        /// unionfeedsuppliers is a third feed supplier route, next to feedsuppliers and
        /// fmfeedsuppliers.
        /// </summary>
        public const string UNION_FEED_SUPPLIER = "masterdata/unionfeedsuppliers";
        /// <summary>
        /// Its path uses fmfeedsuppliers, which differs from the constant name.
        /// </summary>
        public const string FEED_SUPPLIER_CONNECTED = "masterdata/fmfeedsuppliers";

        /// <summary>
        /// Alarms is the prefix for the farm and location alarm routes.
        /// </summary>
        public const string ALARM              = "alarms";
        /// <summary>
        /// Together with ALARM_LOCATION, this route gives farm and location scopes under alarms.
        /// </summary>
        public const string ALARM_FARM         = "alarms/farms";

        /// <summary>
        /// Singular farmlevel, next to the plural alarms/farms.
        /// </summary>
        public const string ALARM_FARM_LEVEL   = "alarms/farmlevel";

        /// <summary>
        /// alarms/locations sits beside the alarms/farms and alarms/farmlevel routes.
        /// </summary>
        public const string ALARM_LOCATION     = "alarms/locations";
        /// <summary>
        /// Device registration and removal for notifications.
        /// </summary>
        public const string NOTIFICATION_REGISTER = "notifications/register";
        /// <summary>
        /// Unregister mirrors NOTIFICATION_REGISTER under the same notifications prefix.
        /// </summary>
        public const string NOTIFICATION_UNREGISTER = "notifications/unregister";

        /// <summary>
        /// Invoice sub-resources follow the purchase, service, infrastructure and sales groups.
        /// </summary>
        public const string INVOICE = "invoices";
        /// <summary>
        /// Each invoice group adds one plural segment to INVOICE.
        /// </summary>
        public const string INVOICE_PURCHASE = "invoices/purchases";
        public const string INVOICE_SERVICE = "invoices/services";
        public const string INVOICE_INFRASTRUCTURE = "invoices/infrastructures";
        public const string INVOICE_SALES = "invoices/sales";
        /// <summary>
        /// Activities sits under invoices too, though it is not one of the four groups named above.
        /// </summary>
        public const string INVOICE_ACTIVITIES = "invoices/activities";

        /// <summary>
        /// Batch reminders are a single top-level segment, not under production or a species
        /// prefix.
        /// </summary>
        public const string BATCH_REMINDER = "batchreminders";

        //production
        public const string PRODUCTION_BATCH = "production/batches";
        /// <summary>
        /// Batch days are a sibling of production/batches, not nested under it.
        /// </summary>
        public const string PRODUCTION_BATCHDAY = "production/batchdays";
        /// <summary>
        /// The constant is PRODUCTION_LIGHT, but the path segment is lightinputs.
        /// </summary>
        public const string PRODUCTION_LIGHT = "production/lightinputs";

        //broiler
        public const string BROILER_DEADANIMAL = "broiler/deadbirds";
        /// <summary>
        /// The broiler, turkey, duck and layercommercial prefixes share the segments weights,
        /// feedconsumptions, waterconsumptions, notes, moveins, moveouts, vaccinations, treatments,
        /// houseempties and logs.
        /// </summary>
        public const string BROILER_WEIGHT = "broiler/weights";

        /// <summary>
        /// The consumption segments match the turkey, duck and layercommercial routes, differing
        /// only in the prefix.
        /// </summary>
        public const string BROILER_FEED_CONSUMPTION = "broiler/feedconsumptions";
        public const string BROILER_WATER_CONSUMPTION = "broiler/waterconsumptions";

        /// <summary>
        /// Notes use the same segment under every species prefix.
        /// </summary>
        public const string BROILER_NOTE = "broiler/notes";

        /// <summary>
        /// Broiler has moveins and moveouts but no moves route, unlike turkey and duck.
        /// </summary>
        public const string BROILER_MOVE_IN = "broiler/moveins";
        public const string BROILER_MOVE_OUT = "broiler/moveouts";

        /// <summary>
        /// Campylobacters appear under broiler and turkey only.
        /// </summary>
        public const string BROILER_CAMPYLOBACTER = "broiler/campylobacters";
        public const string BROILER_VACCINATION = "broiler/vaccinations";
        public const string BROILER_TREATMENT = "broiler/treatments";

        /// <summary>
        /// houseempties is the shared house-empty segment for every species prefix.
        /// </summary>
        public const string BROILER_HOUSE_EMPTY = "broiler/houseempties";

        /// <summary>
        /// This log route lives under the broiler prefix, apart from the obsolete top-level
        /// broilerbatches path.
        /// </summary>
        public const string BROILER_LOG = "broiler/logs";

        // turkey
        public const string TURKEY_DEADBIRD = "turkey/deadbirds";
        /// <summary>
        /// The turkey routes repeat the broiler segments under the turkey prefix.
        /// </summary>
        public const string TURKEY_WEIGHT = "turkey/weights";

        /// <summary>
        /// Only the species prefix separates these routes from the broiler and duck ones.
        /// </summary>
        public const string TURKEY_FEED_CONSUMPTION = "turkey/feedconsumptions";
        public const string TURKEY_WATER_CONSUMPTION = "turkey/waterconsumptions";

        /// <summary>
        /// turkey/notes follows the shared notes pattern.
        /// </summary>
        public const string TURKEY_NOTE = "turkey/notes";

        /// <summary>
        /// Turkey adds a moves route between moveins and moveouts.
        /// </summary>
        public const string TURKEY_MOVE_IN = "turkey/moveins";
        /// <summary>
        /// TURKEY_MOVE and DUCK_MOVE are the two moves routes in this class.
        /// </summary>
        public const string TURKEY_MOVE = "turkey/moves";
        public const string TURKEY_MOVE_OUT = "turkey/moveouts";

        /// <summary>
        /// Vaccinations and treatments follow the shared species pattern.
        /// </summary>
        public const string TURKEY_VACCINATION = "turkey/vaccinations";
        public const string TURKEY_TREATMENT = "turkey/treatments";
        public const string TURKEY_CAMPYLOBACTER = "turkey/campylobacters";
        /// <summary>
        /// splitgenders appears only under the turkey prefix.
        /// </summary>
        public const string TURKEY_SPLITGENDER = "turkey/splitgenders";
        /// <summary>
        /// Grit feeding and litter quality routes exist under the turkey and duck prefixes only.
        /// </summary>
        public const string TURKEY_GRIT_FEEDING = "turkey/gritfeedings";
        public const string TURKEY_MAINTAIN_LITTER_QUALITY = "turkey/maintainlitterqualities";
        public const string TURKEY_HOUSE_EMPTY = "turkey/houseempties";

        /// <summary>
        /// turkey/logs follows the shared logs pattern.
        /// </summary>
        public const string TURKEY_LOG = "turkey/logs";

        //duck
        public const string DUCK_DEADBIRD = "duck/deadbirds";
        /// <summary>
        /// The duck routes mirror the turkey routes, without campylobacters and splitgenders.
        /// </summary>
        public const string DUCK_WEIGHT = "duck/weights";

        /// <summary>
        /// Consumption segments match the other species prefixes.
        /// </summary>
        public const string DUCK_FEED_CONSUMPTION = "duck/feedconsumptions";
        public const string DUCK_WATER_CONSUMPTION = "duck/waterconsumptions";

        /// <summary>
        /// duck/notes follows the shared notes pattern.
        /// </summary>
        public const string DUCK_NOTE = "duck/notes";

        /// <summary>
        /// Duck, like turkey, has moveins, moves and moveouts.
        /// </summary>
        public const string DUCK_MOVE_IN = "duck/moveins";
        public const string DUCK_MOVE = "duck/moves";
        public const string DUCK_MOVE_OUT = "duck/moveouts";

        /// <summary>
        /// Vaccinations and treatments follow the shared pattern.
        /// </summary>
        public const string DUCK_VACCINATION = "duck/vaccinations";
        public const string DUCK_TREATMENT = "duck/treatments";
        /// <summary>
        /// These two routes match their turkey counterparts under the duck prefix.
        /// </summary>
        public const string DUCK_GRIT_FEEDING = "duck/gritfeedings";
        public const string DUCK_MAINTAIN_LITTER_QUALITY = "duck/maintainlitterqualities";
        public const string DUCK_HOUSE_EMPTY = "duck/houseempties";
        
        /// <summary>
        /// duck/logs follows the shared logs pattern.
        /// </summary>
        public const string DUCK_LOG = "duck/logs";

        // LAYER COMMERCIAL
        public const string LAYER_COMMERCIAL_DEADANIMAL = "layercommercial/deadbirds";
        /// <summary>
        /// eggweights and eggcounts appear only under the layercommercial prefix among the species
        /// routes.
        /// </summary>
        public const string LAYER_COMMERCIAL_EGG_WEIGHT = "layercommercial/eggweights";
        /// <summary>
        /// This is a species route, separate from the location eggcounts aggregates.
        /// </summary>
        public const string LAYER_COMMERCIAL_EGGCOUNT = "layercommercial/eggcounts";
        /// <summary>
        /// layercommercial/weights follows the shared weights segment.
        /// </summary>
        public const string LAYER_COMMERCIAL_WEIGHT = "layercommercial/weights";

        /// <summary>
        /// Consumption segments match the other species prefixes.
        /// </summary>
        public const string LAYER_COMMERCIAL_FEED_CONSUMPTION = "layercommercial/feedconsumptions";
        public const string LAYER_COMMERCIAL_WATER_CONSUMPTION = "layercommercial/waterconsumptions";

        /// <summary>
        /// Notes and moves follow the shared species pattern.
        /// </summary>
        public const string LAYER_COMMERCIAL_NOTE = "layercommercial/notes";
        public const string LAYER_COMMERCIAL_MOVE_IN = "layercommercial/moveins";
        public const string LAYER_COMMERCIAL_MOVE_OUT = "layercommercial/moveouts";

        /// <summary>
        /// Vaccinations and treatments follow the shared species pattern.
        /// </summary>
        public const string LAYER_COMMERCIAL_VACCINATION = "layercommercial/vaccinations";
        public const string LAYER_COMMERCIAL_TREATMENT = "layercommercial/treatments";

        /// <summary>
        /// Both segments match the other species prefixes.
        /// </summary>
        public const string LAYER_COMMERCIAL_HOUSE_EMPTY = "layercommercial/houseempties";
        public const string LAYER_COMMERCIAL_LOG = "layercommercial/logs";

        // assessment
        public const string ASSESSMENT_QUESTIONGROUP             = "assessments/questiongroups";
        /// <summary>
        /// The question routes sit beside the answer routes under ASSESSMENT, not under each other.
        /// </summary>
        public const string ASSESSMENT_QUESTION                  = "assessments/questions";
        public const string ASSESSMENT_QUESTIONSELECTION         = "assessments/questionselections";
        /// <summary>
        /// Images add one segment to ASSESSMENT_QUESTIONSELECTION.
        /// </summary>
        public const string ASSESSMENT_QUESTIONSELECTION_IMAGE   = "assessments/questionselections/images";
        /// <summary>
        /// Assessments root; the question and answer resources sit beneath it.
        /// </summary>
        public const string ASSESSMENT                           = "assessments";
        /// <summary>
        /// The answer groups and answers routes extend ASSESSMENT by one segment each.
        /// </summary>
        public const string ASSESSMENT_ANSWERGROUP               = "assessments/answergroups";
        public const string ASSESSMENT_ANSWER                    = "assessments/answers";

        // report
        public const string REPORT_TOKEN             = "reports/token";
        /// <summary>
        /// The reports prefix holds the token route and assessment details nested two levels deep.
        /// </summary>
        public const string REPORT_ASSESSMENT_DETAILS = "reports/assessments/details";
    }
}
