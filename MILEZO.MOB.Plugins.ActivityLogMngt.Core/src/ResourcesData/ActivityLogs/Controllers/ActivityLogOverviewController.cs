/*
 * Builds the activity log overview for the currently selected farm. It reads farm-level, house
 * (location) and silo activity tables from one readable database unit of work and maps each row to
 * a FarmFullLog carrying its id, related entity id, tick, display name, category and a resource
 * path. The three groups are then merged and sorted newest first. GetData is the entry point: it
 * runs the work through the base controller's PerformTask, and CreateResult wraps each merged log
 * in an ActivityLogRecordData that shares the injected time-zone helper. Every reader filters on
 * mAppSettings.SelectedFarm, so the result reflects the farm selected when the task runs.
 */
namespace MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using MILEZO.MOB.Core;
    using MILEZO.MOB.Data.Farms;
    using MILEZO.MOB.Data.Farms.Activities.Alarms;
    using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
    using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
    using MILEZO.MOB.Data.Farms.Activities.Visits;
    using MILEZO.MOB.Data.Farms.Logs;
    using MILEZO.MOB.Data.Helper;
    using MILEZO.MOB.Data.Locations;
    using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
    using MILEZO.MOB.Data.Locations.Activities.Cleanings;
    using MILEZO.MOB.Data.Locations.Activities.Disinfections;
    using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
    using MILEZO.MOB.Data.Locations.Activities.PestControls;
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Silos;
    using MILEZO.MOB.Data.Silos.Activities.Cleanings;
    using MILEZO.MOB.Data.Silos.Activities.Disinfections;
    using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
    using MILEZO.MOB.Data.Silos.Activities.FillLevels;
    using MILEZO.MOB.Data.Silos.Activities.Maintenances;
    using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
    using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs;
    using global::MOB.Common.DB;
    using global::MOB.Common.TaskAction;
    using LogType = MILEZO.Shared.Plugins.Main.Farm.ActivityCategoryType;

    public class ActivityLogOverviewController : CoreController
    {
        /// <summary>
        /// Creates the readable unit of work that GetData opens and disposes on each call; every
        /// query in the three readers goes through its MergedDb connection.
        /// </summary>
        private readonly IDatabaseService mDbService;
        /// <summary>
        /// Supplies SelectedFarm, the one filter value applied to every activity table queried
        /// below.
        /// </summary>
        private readonly MILEZO.MOB.Data.Settings.ApplicationSettings mAppSettings;
        /// <summary>
        /// These managers only fetch the entities whose names label the logs: farms for the
        /// selected organisation, and locations and silos for the selected farm.
        /// </summary>
        private readonly FarmManager mFarmManager;
        private readonly LocationManager mLocationManager;
        private readonly SiloManager mSiloManager;
        /// <summary>
        /// Passed unchanged to every ActivityLogRecordData built in CreateResult.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public string Title => ActivityLogMngtStrings.ActivityLogOverview_Title;

        /// <summary>
        /// Hands the medium-priority scheduler to the base controller, which PerformTask then uses;
        /// the other dependencies are only stored in fields.
        /// </summary>
        public ActivityLogOverviewController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            FarmManager farmManager,
            LocationManager locationManager,
            SiloManager siloManager,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mAppSettings = appSettings;
            this.mFarmManager = farmManager;
            this.mLocationManager = locationManager;
            this.mSiloManager = siloManager;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        /// <summary>
        /// The whole read happens inside the delegate, so the database is not touched until the
        /// scheduled task runs; the task's result holds the merged, newest-first list.
        /// </summary>
        public Task<MilezoEventArgs<List<ActivityLogRecordData>>> GetData()
        {
            return this.PerformTask("ActivityLogController.GetData", ct =>
            {
                // The unit of work is disposed when the delegate returns. This works only because
                // every query is materialised with ToList before the using block ends, so no
                // deferred query outlives the connection.
                using (DatabaseUnitOfWork readableDb = this.mDbService.CreateReadable())
                {
                    MilezoEventArgs<List<ActivityLogRecordData>> result = this.CreateResult(readableDb);
                    // The work is synchronous, so an already completed task is returned.
                    return Task.FromResult(result);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Only Data is set on the result. With no matching rows, Data is an empty list rather than
        /// null.
        /// </summary>
        private MilezoEventArgs<List<ActivityLogRecordData>> CreateResult(DatabaseUnitOfWork readableDb)
        {
            MilezoEventArgs<List<ActivityLogRecordData>> result = new MilezoEventArgs<List<ActivityLogRecordData>>();
            List<ActivityLogRecordData> data = new List<ActivityLogRecordData>();

            foreach (FarmFullLog x in this.GetFarmFullLogs(readableDb))
            {
                // Every entry is marked editable whatever its category, and the order from
                // GetFarmFullLogs is kept.
                ActivityLogRecordData log = new ActivityLogRecordData(this.mFarmTimeZoneHelper)
                {
                    ActivityLog = x,
                    IsEditable = true
                };

                data.Add(log);
            }

            result.Data = data;

            return result;
        }

        private List<FarmFullLog> GetFarmFullLogs(DatabaseUnitOfWork readableDb)
        {
            var farmLogs = this.GetFarmLogs(readableDb);
            var farmHouseLogs = this.GetHouseLogs(readableDb);
            var farmSiloLogs = this.GetSiloLogs(readableDb);

            // Enumerable.Union also removes duplicates using FarmFullLog's Equals and GetHashCode.
            // Every element here is a new object, so under reference equality nothing is dropped,
            // while a value-based equality would merge logs that compare equal.
            var unionLogs = farmLogs.Union(farmHouseLogs).Union(farmSiloLogs);

            // OrderByDescending is stable, so logs with equal ActivityTick keep the union order:
            // farm, then house, then silo. For example, farm tick 5, silo tick 9 and house tick 5
            // come out as silo 9, farm 5, house 5.
            return unionLogs.OrderByDescending(x => x.ActivityTick).ToList();
        }

        /// <summary>
        /// Farm logs: Farm Overview (Hardware Issues, Power Failures, Alarms, Farm Visits)
        /// </summary>
        private List<FarmFullLog> GetFarmLogs(DatabaseUnitOfWork readableDb)
        {
            // Farms are fetched by the selected organisation, while activity rows are filtered by
            // the selected farm. The list is materialised once, so each Find below is an in-memory
            // linear scan, and a FarmId with no match yields a null Name through the ?. operator.
            var farms = this.mFarmManager.GetDataQueryBySelectedOrg(readableDb).ToList();

            // Each activity query is materialised before mapping, and the SelectedFarm in the
            // filter is read when ToList enumerates.
            var visits = readableDb.MergedDb.Connection.Table<FarmVisit>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            // For farm-level activities, RelatedId repeats FarmId because the activity belongs to
            // the farm itself. ResourceId records which table the row came from.
            var farmVisitLogs = visits.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.FarmId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = farms.Find(f => f.Id == x.FarmId)?.Name,
                CategoryType = (int)LogType.Farm,
                ResourceId = "farms/visits",
            }).ToList();

            var alarms = readableDb.MergedDb.Connection.Table<FarmAlarm>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var farmAlarmLogs = alarms.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.FarmId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = farms.Find(f => f.Id == x.FarmId)?.Name,
                CategoryType = (int)LogType.Farm,
                ResourceId = "farms/alarms",
            }).ToList();

            var issues = readableDb.MergedDb.Connection.Table<FarmHardwareIssue>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var farmIssuelogs = issues.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.FarmId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = farms.Find(f => f.Id == x.FarmId)?.Name,
                CategoryType = (int)LogType.Farm,
                ResourceId = "farms/hardwareissues",
            }).ToList();

            var failures = readableDb.MergedDb.Connection.Table<FarmPowerFailure>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var farmPowerFailureLogs = failures.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.FarmId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = farms.Find(f => f.Id == x.FarmId)?.Name,
                CategoryType = (int)LogType.Farm,
                ResourceId = "farms/powerfailures",
            }).ToList();

            // Besides deduplication, this sequence only affects ties in the final sort: visits,
            // then alarms, then hardware issues, then power failures.
            var unionLogs = farmVisitLogs.Union(farmAlarmLogs).Union(farmIssuelogs).Union(farmPowerFailureLogs);

            return unionLogs.ToList();
        }

        /// <summary>
        /// House logs: Location Overview (Pest Control, Disinfection, Cleaning Drinking System, Cleaning, House Emergency Power Supply Test)
        /// </summary>
        private List<FarmFullLog> GetHouseLogs(DatabaseUnitOfWork readableDb)
        {
            // Locations come from the selected farm, the same scope as the activity filter. A
            // LocationId missing from this list leaves Name null.
            var locations = this.mLocationManager.GetDataQueryBySelectedFarm(readableDb).ToList();

            var cleanings = readableDb.MergedDb.Connection.Table<LocationCleaning>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            // RelatedId points to the location the activity concerns, while FarmId still carries
            // the farm. The name is resolved by LocationId rather than FarmId.
            var cleaningLogs = cleanings.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.LocationId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = locations.Find(l => l.Id == x.LocationId)?.Name,
                CategoryType = (int)LogType.Location,
                ResourceId = "locations/cleanings",
            }).ToList();

            var cleaningDrinkingSystems = readableDb.MergedDb.Connection.Table<LocationCleaningDrinkingSystem>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var cleaningDrinkingSystemLogs = cleaningDrinkingSystems.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.LocationId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = locations.Find(l => l.Id == x.LocationId)?.Name,
                CategoryType = (int)LogType.Location,
                ResourceId = "locations/cleaningdrinkingsystems",
            }).ToList();

            var disinfections = readableDb.MergedDb.Connection.Table<LocationDisinfection>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var disinfectionLogs = disinfections.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.LocationId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = locations.Find(l => l.Id == x.LocationId)?.Name,
                CategoryType = (int)LogType.Location,
                ResourceId = "locations/disinfections",
            }).ToList();

            var emergencyPowerSupplyTests = readableDb.MergedDb.Connection.Table<LocationEmergencyPowerSupplyTest>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var emergencyPowerSupplyTestLogs = emergencyPowerSupplyTests.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.LocationId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = locations.Find(l => l.Id == x.LocationId)?.Name,
                CategoryType = (int)LogType.Location,
                ResourceId = "locations/emergencypowersupplytest",
            }).ToList();

            var pestControls = readableDb.MergedDb.Connection.Table<LocationPestControl>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var pestControlLogs = pestControls.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.LocationId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = locations.Find(l => l.Id == x.LocationId)?.Name,
                CategoryType = (int)LogType.Location,
                ResourceId = "locations/pestcontrols",
            }).ToList();

            // This union sequence differs from the read order above and sets the tie order among
            // house logs: disinfections, emergency power supply tests, drinking system cleanings,
            // cleanings, then pest controls.
            var unionLogs = disinfectionLogs
                .Union(emergencyPowerSupplyTestLogs)
                .Union(cleaningDrinkingSystemLogs)
                .Union(cleaningLogs)
                .Union(pestControlLogs);

            // Forces the deferred union over the in-memory lists so the caller receives a concrete
            // list.
            return unionLogs.ToList();
        }

        /// <summary>
        /// Silo logs: Silo Overview (Silo Cleaning, Silo Fill Level, Silo Feed Delivery, Silo Maintenance, Silo Disinfection)
        /// </summary>
        private List<FarmFullLog> GetSiloLogs(DatabaseUnitOfWork readableDb)
        {
            // Silos of the selected farm, used only to resolve Name by SiloId; an unknown SiloId
            // gives a null Name.
            var silos = this.mSiloManager.GetDataQueryBySelectedFarm(readableDb).ToList();

            var disinfections = readableDb.MergedDb.Connection.Table<SiloDisinfection>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            // RelatedId is the silo id and CategoryType marks the entry as a silo log; the
            // remaining silo mappings below follow the same shape and differ only in source table
            // and ResourceId.
            var disinfectionLogs = disinfections.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.SiloId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = silos.Find(s => s.Id == x.SiloId)?.Name,
                CategoryType = (int)LogType.Silo,
                ResourceId = "silos/disinfections",
            }).ToList();

            var cleanings = readableDb.MergedDb.Connection.Table<SiloCleaning>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var cleaningLogs = cleanings.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.SiloId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = silos.Find(s => s.Id == x.SiloId)?.Name,
                CategoryType = (int)LogType.Silo,
                ResourceId = "silos/cleanings",
            }).ToList();

            var maintenances = readableDb.MergedDb.Connection.Table<SiloMaintenance>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var maintenanceLogs = maintenances.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.SiloId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = silos.Find(s => s.Id == x.SiloId)?.Name,
                CategoryType = (int)LogType.Silo,
                ResourceId = "silos/maintenances",
            }).ToList();

            var feedDeliveries = readableDb.MergedDb.Connection.Table<SiloFeedDelivery>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var feedDeliveryLogs = feedDeliveries.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.SiloId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = silos.Find(s => s.Id == x.SiloId)?.Name,
                CategoryType = (int)LogType.Silo,
                ResourceId = "silos/feeddeliveries",
            }).ToList();

            var fillLevels = readableDb.MergedDb.Connection.Table<SiloFillLevel>().Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList();
            var fillLevelLogs = fillLevels.Select(x => new FarmFullLog
            {
                Id = x.Id,
                RelatedId = x.SiloId,
                ActivityTick = x.ActivityTick,
                FarmId = x.FarmId,
                Name = silos.Find(s => s.Id == x.SiloId)?.Name,
                CategoryType = (int)LogType.Silo,
                ResourceId = "silos/filllevels",
            }).ToList();

            // Sets the tie order among silo logs: maintenances, cleanings, disinfections, feed
            // deliveries, then fill levels.
            var unionLogs = maintenanceLogs
                .Union(cleaningLogs)
                .Union(disinfectionLogs)
                .Union(feedDeliveryLogs)
                .Union(fillLevelLogs);

            // Materialises the union so GetFarmFullLogs can combine it with the farm and house
            // groups.
            return unionLogs.ToList();
        }
    }
}
