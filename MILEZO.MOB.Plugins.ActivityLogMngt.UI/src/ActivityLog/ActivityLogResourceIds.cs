/*
 * Holds the resource ids as string constants, grouped by the owner under which each activity is
 * kept: farm, location, broiler and silo. Each value is the owner's path segment, a slash and the
 * activity name, all in lowercase.
 */
namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
    /// <summary>
    /// Server resource ids of the activities that appear in the activity log, as carried by each
    /// log record.
    /// </summary>
    public static class ActivityLogResourceIds
    {
        public const string FARM_ALARMS = "farms/alarms";
        public const string FARM_HARDWAREISSUES = "farms/hardwareissues";
        public const string FARM_POWERFAILURES = "farms/powerfailures";
        public const string FARM_VISITS = "farms/visits";

        /// <summary>
        /// Location activities use the plural 'locations' segment, as farms and silos do, while
        /// feed consumption sits under the singular 'broiler'.
        /// </summary>
        public const string LOCATION_CLEANINGS = "locations/cleanings";
        public const string LOCATION_CLEANING_DRINKINGSYSTEMS = "locations/cleaningdrinkingsystems";
        public const string LOCATION_DISINFECTIONS = "locations/disinfections";
        public const string LOCATION_EMERGENCY_POWERSUPPLYTEST = "locations/emergencypowersupplytest";
        public const string LOCATION_PESTCONTROLS = "locations/pestcontrols";

        public const string BROILER_FEEDCONSUMPTIONS = "broiler/feedconsumptions";

        public const string SILO_FEEDDELIVERIES = "silos/feeddeliveries";
        public const string SILO_FILLLEVELS = "silos/filllevels";
        public const string SILO_MAINTENANCES = "silos/maintenances";
        public const string SILO_CLEANINGS = "silos/cleanings";
        public const string SILO_DISINFECTIONS = "silos/disinfections";
    }
}
