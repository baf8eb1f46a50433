/*
 * Supplies the activity types that can be logged under a chosen category, and the id of the object
 * an activity relates to. GetData wraps CreateResult in an already-completed task and runs it
 * through PerformTask, so no real background work is done. CreateResult maps path-style keys to
 * localized display names for the Farm, Location and Silo categories. GetActivityRelatedId reads
 * the selected farm from the application settings and is independent of GetData.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MILEZO.Shared.Plugins.Main.Farm;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers
{
    public class ActivityLogSelectActivityController : CoreController
    {
        /// <summary>
        /// Only GetActivityRelatedId reads these settings.
        /// </summary>
        private ApplicationSettings mAppSettings;

        public ActivityLogSelectActivityController(ITaskSchedulerProvider schedulerProvider,
                                        ApplicationSettings appSettings)
            :
            base(schedulerProvider.MediumPriorityScheduler)
        {
            mAppSettings = appSettings;
        }

        public Task<MilezoEventArgs<Dictionary<string, string>>> GetData(ActivityCategoryType type)
        {
            return PerformTask(
                "ActivityLogSelectActivityController.GetData",
                ct => Task.FromResult(CreateResult(type)));
        }

        /// <summary>
        /// Only the Farm category has a related id, the farm currently selected in settings.
        /// Location, Silo and any other value return an empty string, so callers cannot tell an
        /// unsupported category from an empty farm selection by this value alone.
        /// </summary>
        public string GetActivityRelatedId(ActivityCategoryType type)
        {
            if (type == ActivityCategoryType.Farm)
            {
                return mAppSettings.SelectedFarm;
            }

            return string.Empty;
        }

        /// <summary>
        /// Keys are path-like identifiers for each activity, and values are localized names for
        /// display. Farm yields four entries, and Location and Silo yield five each. Any other
        /// category value matches no case and returns an empty but non-null dictionary.
        /// </summary>
        private MilezoEventArgs<Dictionary<string, string>> CreateResult(ActivityCategoryType type)
        {
            var result = new MilezoEventArgs<Dictionary<string, string>>();
            result.Data = new Dictionary<string, string>();
            switch (type)
            {
                // Dictionary.Add throws on a repeated key, so each key within a case must stay
                // unique when entries are added.
                case ActivityCategoryType.Farm:
                    result.Data.Add(
                        "farms/visits"
                        , ActivityLogMngtStrings.ActivityName_FarmVisit);
                    result.Data.Add(
                        "farms/alarms"
                        , ActivityLogMngtStrings.ActivityName_FarmAlarm);
                    result.Data.Add(
                        "farms/hardwareissues"
                        , ActivityLogMngtStrings.ActivityName_FarmHardwareIssue);
                    result.Data.Add(
                        "farms/powerfailures"
                        , ActivityLogMngtStrings.ActivityName_FarmPowerFailure);
                    break;
                // Both Location and Silo have "cleanings" and "disinfections" entries; the
                // category prefix keeps the keys distinct.
                case ActivityCategoryType.Location:
                    result.Data.Add(
                        "locations/cleanings"
                        , ActivityLogMngtStrings.ActivityName_LocationCleaning);
                    result.Data.Add(
                        "locations/cleaningdrinkingsystems"
                        , ActivityLogMngtStrings.ActivityName_LocationCleaningDrinkingSystem);
                    result.Data.Add(
                        "locations/disinfections"
                        , ActivityLogMngtStrings.ActivityName_LocationDisinfection);
                    result.Data.Add(
                        "locations/emergencypowersupplytest"
                        , ActivityLogMngtStrings.ActivityName_LocationEmergencyPowerSupplyTest);
                    result.Data.Add(
                        "locations/pestcontrols"
                        , ActivityLogMngtStrings.ActivityName_LocationPestControl);
                    break;
                case ActivityCategoryType.Silo:
                    result.Data.Add(
                        "silos/feeddeliveries"
                        , ActivityLogMngtStrings.ActivityName_SiloFeedDelivery);
                    result.Data.Add(
                        "silos/filllevels"
                        , ActivityLogMngtStrings.ActivityName_SiloFillLevel);
                    result.Data.Add(
                        "silos/cleanings"
                        , ActivityLogMngtStrings.ActivityName_SiloCleaning);
                    result.Data.Add(
                        "silos/disinfections"
                        , ActivityLogMngtStrings.ActivityName_SiloDisinfection);
                    result.Data.Add(
                        "silos/maintenances"
                        , ActivityLogMngtStrings.ActivityName_SiloMaintenance);
                    break;
            }

            // The result's Data is always set, so callers can enumerate it without a null check.
            return result;
        }
    }
}
