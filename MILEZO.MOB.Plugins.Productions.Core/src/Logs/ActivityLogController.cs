/*
 * Lists the activity log entries of a location's current production as display rows. GetData runs
 * as a named task, opens a readable database and looks up the location's production at the current
 * time. It then loads that category's logs for the location, back to the production's root tick,
 * newest first. Each log becomes an ActivityLogData with a formatted date. UpdateData then routes
 * it by category and resource id to a handler that sets Name, and for some entries Info1. Logs
 * whose resource id matches no case keep a null Name.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Productions;
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data.Logs;
using MOB.Common.DB;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.Data.Helper;
using MOB.Common.TaskAction;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Logs
{
    public class ActivityLogController : CoreController
    {
        /// <summary>
        /// Used to open a new readable unit of work on each GetData call; it is disposed before the
        /// task returns.
        /// </summary>
        private readonly IDatabaseService mDbService;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly ProductionsHelper mProductionHelper;

        #region Life Cycle

        public ActivityLogController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ProductionsHelper productionHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mProductionHelper = productionHelper;
        }

        #endregion Life Cycle

        #region Properties

        public string Title => ProductionsStrings.ActivityLog_Title;

        #endregion Properties

        /// <summary>
        /// The task name passed to PerformTask identifies this call. The list, possibly empty, is
        /// wrapped by PackageTaskResult in the event args that the task returns.
        /// </summary>
        public Task<MilezoEventArgs<List<ActivityLogData>>> GetData(ProductionType productionType, string locationId)
        {
            return PerformTask("ActivityLogController.GetData", ct =>
            {
                // The using block disposes the readable database when the lambda returns. This is
                // why the query ends in ToList, so the rows are read before the database is
                // disposed.
                using (var readableDb = mDbService.CreateReadable())
                {
                    var now = DateTime.UtcNow;
                    // The current time in ticks selects which production of the location is
                    // current.
                    var prodData = mProductionHelper.GetLocationProductionData(readableDb, locationId, now.Ticks);
                    // The log query filters on this category, so only logs of the requested
                    // production type are read.
                    ActivityCategory category = GetCategory(productionType);
                    // When the location has no production data, no query runs and the result is an
                    // empty list. Otherwise only logs at or after RootActivityTick are kept, which
                    // limits the list to the current production. They are sorted newest first.
                    var logList = prodData == null
                        ? new List<ActivityLog>()
                        : readableDb.MergedDb.Connection.Table<ActivityLog>()
                            .Where(i => i.CategoryType == (int) category && i.RelatedId == locationId && i.ActivityTick >= prodData.RootActivityTick)
                            .OrderByDescending(i => i.ActivityTick)
                            .ToList();
                    // Read once and used for every date in the loop.
                    var timeZone = mFarmTimeZoneHelper.FarmTimeZoneInfo;
                    List<ActivityLogData> data = new List<ActivityLogData>();
                    foreach (ActivityLog log in logList)
                    {
                        var d = new ActivityLogData()
                        {
                            Id = log.Id,
                            ObjId = log.ObjId,
                            CategoryType = log.CategoryType,
                            ResourceId = log.ResourceId,
                            Date = DateTimeHelper.GetDateTimeString(log.ActivityTick, timeZone, "g")
                        };
                        // Runs after the common fields are copied, and fills only the
                        // type-specific Name and Info1; Info2 is never set here.
                        UpdateData(d, log);
                        data.Add(d);
                    }
                    return PackageTaskResult(data);
                }
            });
        }

        #region Chicken - Broiler

        /// <summary>
        /// Resource ids are matched as exact, case-sensitive strings. Move-in and move-out entries
        /// also copy Extra into Info1, and the other chicken entries set only Name.
        /// </summary>
        private void UpdateChickenBroilerData(ActivityLogData data, ActivityLog log)
        {
            switch (log.ResourceId)
            {
                case "broiler/moveins":
                    UpdateChickenBroilerMoveInData(data, log);
                    break;
                case "broiler/moveouts":
                    UpdateChickenBroilerMoveOutData(data, log);
                    break;
                case "broiler/vaccinations":
                    UpdateChickenBroilerVaccinationData(data, log);
                    break;
                case "broiler/treatments":
                    UpdateChickenBroilerTreatmentData(data, log);
                    break;
                case "broiler/campylobacters":
                    UpdateChickenBroilerCampylobacterData(data, log);
                    break;
                case "broiler/houseempties":
                    UpdateChickenBroilerHouseEmptyData(data, log);
                    break;
            }
        }

        /// <summary>
        /// Extra is shown as given, with no parsing or formatting.
        /// </summary>
        private void UpdateChickenBroilerMoveInData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_ChickenBroilerMoveIn;
            data.Info1 = log.Extra;
        }

        private void UpdateChickenBroilerMoveOutData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_ChickenBroilerMoveOut;
            data.Info1 = log.Extra;
        }

        private void UpdateChickenBroilerVaccinationData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_ChickenBroilerVaccination;
        }

        private void UpdateChickenBroilerTreatmentData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_ChickenBroilerTreatment;
        }

        private void UpdateChickenBroilerCampylobacterData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_ChickenBroilerCampylobacter;
        }

        private void UpdateChickenBroilerHouseEmptyData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_ChickenBroilerHouseEmpty;
        }

        #endregion Chicken - Broiler

        #region Duck - Broiler

        /// <summary>
        /// Handles seven duck resource ids. Only move-ins and move-outs copy Extra into Info1; the
        /// duck move entry sets only Name.
        /// </summary>
        private void UpdateDuckBroilerData(ActivityLogData data, ActivityLog log)
        {
            switch (log.ResourceId)
            {
                case "duck/moveins":
                    UpdateDuckBroilerMoveInData(data, log);
                    break;
                case "duck/moveouts":
                    UpdateDuckBroilerMoveOutData(data, log);
                    break;
                case "duck/moves":
                    UpdateDuckBroilerMoveData(data, log);
                    break;
                case "duck/houseempties":
                    UpdateDuckBroilerHouseEmptyData(data, log);
                    break;
                case "duck/vaccinations":
                    UpdateDuckBroilerVaccinationData(data, log);
                    break;
                case "duck/treatments":
                    UpdateDuckBroilerTreatmentData(data, log);
                    break;
                case "duck/maintainlitterqualities":
                    UpdateDuckBroilerLitterQualityData(data, log);
                    break;
            }
        }

        private void UpdateDuckBroilerMoveInData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_DuckBroilerMoveIn;
            data.Info1 = log.Extra;
        }

        private void UpdateDuckBroilerMoveOutData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_DuckBroilerMoveOut;
            data.Info1 = log.Extra;
        }

        private void UpdateDuckBroilerMoveData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_DuckBroilerMove;
        }

        private void UpdateDuckBroilerHouseEmptyData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_DuckBroilerHouseEmpty;
        }

        private void UpdateDuckBroilerVaccinationData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_DuckBroilerVaccination;
        }

        private void UpdateDuckBroilerTreatmentData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_DuckBroilerTreatment;
        }

        private void UpdateDuckBroilerLitterQualityData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_DuckBroilerLitterQuality;
        }

        #endregion Duck - Broiler

        #region Layer - Commercial

        /// <summary>
        /// Handles five layer resource ids, with Extra copied into Info1 only for move-ins and
        /// move-outs.
        /// </summary>
        private void UpdateLayerCommercialData(ActivityLogData data, ActivityLog log)
        {
            switch (log.ResourceId)
            {
                case "layercommercial/moveins":
                    UpdateLayerCommercialMoveInData(data, log);
                    break;
                case "layercommercial/moveouts":
                    UpdateLayerCommercialMoveOutData(data, log);
                    break;
                case "layercommercial/vaccinations":
                    UpdateLayerCommercialVaccinationData(data, log);
                    break;
                case "layercommercial/treatments":
                    UpdateLayerCommercialTreatmentData(data, log);
                    break;
                case "layercommercial/houseempties":
                    UpdateLayerCommercialHouseEmptyData(data, log);
                    break;
            }
        }

        private void UpdateLayerCommercialMoveInData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_LayerCommercialMoveIn;
            data.Info1 = log.Extra;
        }

        private void UpdateLayerCommercialMoveOutData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_LayerCommercialMoveOut;
            data.Info1 = log.Extra;
        }

        private void UpdateLayerCommercialVaccinationData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_LayerCommercialVaccination;
        }

        private void UpdateLayerCommercialTreatmentData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_LayerCommercialTreatment;
        }

        private void UpdateLayerCommercialHouseEmptyData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_LayerCommercialHouseEmpty;
        }

        #endregion Layer - Commercial

        #region Turkey - Commercial

        /// <summary>
        /// Handles ten turkey resource ids. Move-ins, move-outs and moves copy Extra into Info1,
        /// and the other seven set only Name.
        /// </summary>
        private void UpdateTurkeyBroilerData(ActivityLogData data, ActivityLog log)
        {
            switch (log.ResourceId)
            {
                case "turkey/moveins":
                    UpdateTurkeyBroilerMoveInData(data, log);
                    break;
                case "turkey/moveouts":
                    UpdateTurkeyBroilerMoveOutData(data, log);
                    break;
                case "turkey/moves":
                    UpdateTurkeyBroilerMoveData(data, log);
                    break;
                case "turkey/splitgenders":
                    UpdateTurkeyBroilerSplitGenderData(data, log);
                    break;
                case "turkey/maintainlitterqualities":
                    UpdateTurkeyBroilerLitterQualityData(data, log);
                    break;
                case "turkey/gritfeedings":
                    UpdateTurkeyBroilerGritFeedingData(data, log);
                    break;
                case "turkey/vaccinations":
                    UpdateTurkeyBroilerVaccinationData(data, log);
                    break;
                case "turkey/treatments":
                    UpdateTurkeyBroilerTreatmentData(data, log);
                    break;
                case "turkey/campylobacters":
                    UpdateTurkeyBroilerCampylobacterData(data, log);
                    break;
                case "turkey/houseempties":
                    UpdateTurkeyBroilerHouseEmptyData(data, log);
                    break;
            }
        }

        private void UpdateTurkeyBroilerMoveInData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerMoveIn;
            data.Info1 = log.Extra;
        }

        private void UpdateTurkeyBroilerMoveOutData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerMoveOut;
            data.Info1 = log.Extra;
        }

        /// <summary>
        /// The turkey move entry also carries Extra in Info1, like move-ins and move-outs.
        /// </summary>
        private void UpdateTurkeyBroilerMoveData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerMove;
            data.Info1 = log.Extra;
        }

        private void UpdateTurkeyBroilerSplitGenderData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerSplitGender;
        }

        private void UpdateTurkeyBroilerLitterQualityData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerLitterQuality;
        }

        private void UpdateTurkeyBroilerGritFeedingData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerGritFeeding;
        }

        private void UpdateTurkeyBroilerVaccinationData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerVaccination;
        }

        private void UpdateTurkeyBroilerTreatmentData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerTreatment;
        }

        private void UpdateTurkeyBroilerCampylobacterData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerCampylobacter;
        }

        private void UpdateTurkeyBroilerHouseEmptyData(ActivityLogData data, ActivityLog log)
        {
            data.Name = ProductionsStrings.ActivityLog_TurkeyBroilerHouseEmpty;
        }

        #endregion Turkey - Commercial

        #region Private methods

        /// <summary>
        /// Maps each production type to the log category stored in the database. For example, Ducks
        /// maps to DuckBroiler. Any production type without its own case falls back to
        /// TurkeyBroiler, the same category as Turkey.
        /// </summary>
        private ActivityCategory GetCategory(ProductionType productionType)
        {
            switch (productionType)
            {
                case ProductionType.ChickenBroiler: return ActivityCategory.ChickenBroiler;
                case ProductionType.Ducks: return ActivityCategory.DuckBroiler;
                case ProductionType.LayerCommercial: return ActivityCategory.LayerCommercial;
                case ProductionType.Turkey: return ActivityCategory.TurkeyBroiler;
                default: return ActivityCategory.TurkeyBroiler;
            }
        }

        /// <summary>
        /// Routes on the category stored in the log rather than on the requested production type.
        /// The query has already filtered on that category, so the two agree. A category matching
        /// no case leaves Name null.
        /// </summary>
        private void UpdateData(ActivityLogData data, ActivityLog log)
        {
            switch ((ActivityCategory) log.CategoryType)
            {
                case ActivityCategory.ChickenBroiler:
                    UpdateChickenBroilerData(data, log);
                    break;
                case ActivityCategory.TurkeyBroiler:
                    UpdateTurkeyBroilerData(data, log);
                    break;
                case ActivityCategory.DuckBroiler:
                    UpdateDuckBroilerData(data, log);
                    break;
                case ActivityCategory.LayerCommercial:
                    UpdateLayerCommercialData(data, log);
                    break;
            }
        }

        #endregion Private methods
    }
}
