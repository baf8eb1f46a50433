/*
 * Builds the list of activity categories the current user may log entries in. GetData runs
 * CreateResult through PerformTask as an already-completed task. CreateResult adds Farm, Location
 * and Silo in that order, each only when the matching write permission is granted, and pairs each
 * with its localized display name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers
{
    public class ActivityLogSelectCategoryController : CoreController
    {
        public string Title
        {
            get { return Resources.ActivityLogMngtStrings.ActivityLogSelectCategory_Title; }
        }

        public ActivityLogSelectCategoryController(ITaskSchedulerProvider schedulerProvider)
            :
            base(schedulerProvider.MediumPriorityScheduler)
        {
        }

        public Task<MilezoEventArgs<Dictionary<ActivityCategoryType, string>>> GetData()
        {
            return PerformTask(
                "ActivityLogSelectCategoryController.GetData",
                ct => Task.FromResult(CreateResult()));
        }

        /// <summary>
        /// Permissions are checked each time this runs, so the list reflects the user's current
        /// rights. A user with none of the three permissions gets an empty, non-null dictionary.
        /// </summary>
        private MilezoEventArgs<Dictionary<ActivityCategoryType, string>> CreateResult()
        {
            var result = new MilezoEventArgs<Dictionary<ActivityCategoryType, string>>();
            result.Data = new Dictionary<ActivityCategoryType, string>();

            // Each category is gated by its own write permission: farm-activity rights add Farm
            // only, and holding all three rights yields three entries.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
            {
                result.Data.Add(
                    ActivityCategoryType.Farm
                    , ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Farm);
            }

            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
            {
                result.Data.Add(
                    ActivityCategoryType.Location
                    , ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Location);
            }

            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                result.Data.Add(
                    ActivityCategoryType.Silo
                    , ActivityLogMngtPropertyStrings.CategoryTypePropertyName_Silo);   
            }

            return result;
        }
    }
}
