/*
 * Builds the house log list for the selected farm from the merged database's activity tables.
 * GetHouseLog reads five activity tables, turns every row into a LocationLog tagged with its
 * ActivityType, and joins them into one list sorted newest first. CreateResult then walks the
 * farm's locations in Priority order and adds each location's logs, newest first, as display
 * records with labels from the activity type and the farm-local tick. GetData runs that work
 * through PerformTask on the medium priority scheduler, with a readable database opened and
 * disposed around it.
 */
using MILEZO.MOB.Core.ResourcesData.HouseLogs;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Logs;
using MILEZO.MOB.Data.Locations.Logs.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Plugins.Main.Location;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.HouseLogs
{
    public class HouseLogController : CoreController
    {
        readonly IDatabaseService mDbService;
        readonly ApplicationSettings mAppSettings;
        readonly LocationManager mLocationManager;
        readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public string Title { get => HousesStrings.HouseLog_Title; }

        #region Controller

        /// <summary>
        /// The base controller is bound to the medium priority scheduler, which GetData's
        /// PerformTask work uses.
        /// </summary>
        public HouseLogController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, ApplicationSettings appSettings, LocationManager locationManager, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mLocationManager = locationManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }
        #endregion

        public Task<MilezoEventArgs<List<HouseLogRecordData>>> GetData()
        {
            return PerformTask("HouseLogController.GetData", token =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // CreateResult runs synchronously and materializes every query with ToList, so
                    // the finished result exists before the using block disposes readableDb.
                    return Task.FromResult(CreateResult(readableDb));
                }
            });
        }

        MilezoEventArgs<List<HouseLogRecordData>> CreateResult(DatabaseUnitOfWork readableDb)
        {
            var result = new MilezoEventArgs<List<HouseLogRecordData>>();

            var data = new List<HouseLogRecordData>();

            var houseLogs = GetHouseLog(readableDb);

            // Locations appear in ascending Priority; a location with no logs is skipped at the
            // Count check below.
            foreach (var location in mLocationManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority).ToList())
            {
                var house = new HouseLogRecordData()
                {
                    HouseName = location.Name
                };

                // The whole log list is filtered once per location, so the cost grows with
                // locations times logs. The re-sort by ActivityTick keeps each house's records
                // newest first on their own.
                foreach (var log in houseLogs.Where(p => p.LocationId == location.Id).OrderByDescending(t => t.ActivityTick).ToList())
                {
                    var item = new HouseLogRecord()
                    {
                        HouseLogId = log.Id,
                        ActivityType = (ActivityType)log.ActivityType.Value
                    };

                    var activity = new ActivityTypeProperty { Obj = log };
                    activity.Initialize();
                    item.LeftMainLabel = activity.GetDisplay();

                    // The tick label is formatted through the farm time zone helper passed to the
                    // constructor.
                    var tick = new ActivityTickProperty(mFarmTimeZoneHelper) { Obj = log };
                    tick.Initialize();
                    item.LeftDetailLabel = tick.GetDisplay();

                    // Every record is marked editable regardless of activity type.
                    item.IsEditable = true;
                    house.HouseLogRecords.Add(item);
                }

                // Houses whose logs are all missing get no entry at all, so an empty farm yields
                // an empty list rather than empty houses.
                if (house.HouseLogRecords.Count > 0)
                {
                    data.Add(house);
                }
            }

            result.Data = data;
            return result;
        }

        private List<LocationLog> GetHouseLog(DatabaseUnitOfWork readableDb)
        {
            // map location log to different activity
            var cleaningsLog = readableDb.MergedDb.Connection.Table<Data.Locations.Activities.Cleanings.LocationCleaning>().Where(x => x.FarmId == mAppSettings.SelectedFarm).ToList()
                .Select(x => new LocationLog()
                {
                    Id = x.Id,
                    LocationId = x.LocationId,
                    ActivityTick = x.ActivityTick,
                    ActivityType = (int)ActivityType.Cleaning,
                    FarmId = x.FarmId
                }).ToList();

            var cleaningDrinkingSystemsLog = readableDb.MergedDb.Connection.Table<Data.Locations.Activities.CleaningDrinkingSystems.LocationCleaningDrinkingSystem>()
                .Where(x => x.FarmId == mAppSettings.SelectedFarm).ToList().Select(x => new LocationLog()
                {
                    Id = x.Id,
                    LocationId = x.LocationId,
                    ActivityTick = x.ActivityTick,
                    ActivityType = (int)ActivityType.CleaningDrinkingSystem,
                    FarmId = x.FarmId
                }).ToList();

            var disinfectionsLog = readableDb.MergedDb.Connection.Table<Data.Locations.Activities.Disinfections.LocationDisinfection>().Where(x => x.FarmId == mAppSettings.SelectedFarm).ToList()
                .Select(x => new LocationLog()
                {
                    Id = x.Id,
                    LocationId = x.LocationId,
                    ActivityTick = x.ActivityTick,
                    ActivityType = (int)ActivityType.Disinfection,
                    FarmId = x.FarmId
                }).ToList();

            var emergencyPowerSupplyTestsLog = readableDb.MergedDb.Connection.Table<Data.Locations.Activities.EmergencyPowerSupplyTests.LocationEmergencyPowerSupplyTest>()
                .Where(x => x.FarmId == mAppSettings.SelectedFarm).ToList().Select(x => new LocationLog()
                {
                    Id = x.Id,
                    LocationId = x.LocationId,
                    ActivityTick = x.ActivityTick,
                    ActivityType = (int)ActivityType.EmergencyPowerSupplyTest,
                    FarmId = x.FarmId
                }).ToList();

            var pestControlsLog = readableDb.MergedDb.Connection.Table<Data.Locations.Activities.PestControls.LocationPestControl>().Where(x => x.FarmId == mAppSettings.SelectedFarm).ToList()
                .Select(x => new LocationLog()
                {
                    Id = x.Id,
                    LocationId = x.LocationId,
                    ActivityTick = x.ActivityTick,
                    ActivityType = (int)ActivityType.PestControl,
                    FarmId = x.FarmId
                }).ToList();

            // Union keeps only one of any LocationLog objects equal under the type's equality. The
            // merged list is sorted newest first by ActivityTick, though CreateResult sorts again
            // per location.
            return disinfectionsLog.Union(cleaningDrinkingSystemsLog).Union(cleaningsLog).Union(emergencyPowerSupplyTestsLog).Union(pestControlsLog).OrderByDescending(x => x.ActivityTick).ToList();
        }
    }
}
