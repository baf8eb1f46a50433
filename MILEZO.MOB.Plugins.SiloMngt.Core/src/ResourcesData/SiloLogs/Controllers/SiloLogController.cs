/*
 * Builds a read-only, per-silo activity history for the currently selected farm. GetData runs the
 * work as a task and opens a readable database unit of work for CreateResult. CreateResult loads
 * every activity row once through GetSiloLogs and then groups the rows under the farm's silos.
 * GetSiloLogs reads five activity tables, each filtered by the selected farm, and maps their rows
 * into one common SiloLog shape tagged with an ActivityType. Each SiloLog then becomes a display
 * record whose labels come from property helpers that share the injected settings and time-zone
 * helper.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.Logs;
using MILEZO.MOB.Data.Silos.Logs.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs;
using MILEZO.Shared.Plugins.Main.Silo;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs.Controllers
{
  public class SiloLogController : CoreController
  {
    private IDatabaseService mDbService;
    /// <summary>
    /// Its SelectedFarm filters every activity query, and it is also handed to AmountProperty for
    /// formatting amounts.
    /// </summary>
    private ApplicationSettings mAppSettings;
    private SiloManager mSiloManager;
    /// <summary>
    /// Only passed on to ActivityTickProperty, which formats each activity's tick for display.
    /// </summary>
    private FarmTimeZoneHelper mFarmTimeZoneHelper;

    public string Title
    {
      get { return SiloMngtStrings.SiloLog_Title; }
    }

    #region Constructor

    /// <summary>
    /// The base receives the medium-priority scheduler, which PerformTask in GetData uses.
    /// </summary>
    public SiloLogController(ITaskSchedulerProvider schedulerProvider
                             , IDatabaseService dbService
                             , ApplicationSettings appSettings
                             , SiloManager siloManager
                             , FarmTimeZoneHelper farmTimeZoneHelper)
      : base(schedulerProvider.MediumPriorityScheduler)
    {
      this.mDbService = dbService;
      this.mAppSettings = appSettings;
      this.mSiloManager = siloManager;
      this.mFarmTimeZoneHelper = farmTimeZoneHelper;
    }

    #endregion

    /// <summary>
    /// The readable unit of work is disposed inside the task once the list is built, so
    /// CreateResult must materialize everything it needs before returning. DenyChildAttach keeps
    /// tasks started inside from attaching to this one.
    /// </summary>
    public Task<MilezoEventArgs<List<SiloLogRecordData>>> GetData()
    {
      return this.PerformTask<MilezoEventArgs<List<SiloLogRecordData>>>(
                                                                     "SiloLogController.GetData",
                                                                     (ct) =>
                                                                       {
                                                                         using (var readableDb = this.mDbService.CreateReadable())
                                                                         {
                                                                           var result = this.CreateResult(readableDb);
                                                                           return this.PackageTaskResult(result);
                                                                         }
                                                                       }, null, TaskCreationOptions.DenyChildAttach);
    }

    /// <summary>
    /// Keeps silos in Priority order and lists each silo's entries newest first.
    /// </summary>
    private List<SiloLogRecordData> CreateResult(DatabaseUnitOfWork readableDb)
    {
      var list = new List<SiloLogRecordData>();
      // ToList materializes the silos while readableDb is still open.
      var silos = this.mSiloManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority).ToList();
      // All logs are loaded once and then filtered per silo in memory, instead of querying the
      // database again for each silo.
      var logs = this.GetSiloLogs(readableDb);

      foreach (var silo in silos)
      {
        var data = new SiloLogRecordData();
        data.SiloName = silo.Name;

        var siloLogs = logs.Where(p => p.SiloId == silo.Id);
        // For example, ticks 100, 300 and 200 for one silo are listed as 300, 200, 100.
        var orderedSiloLogs = siloLogs.OrderByDescending(t => t.ActivityTick).ToList();
        foreach (var siloLog in orderedSiloLogs)
        {
          var log = new SiloLogRecord();
          log.SiloLogId = siloLog.Id;
          // GetSiloLogs sets ActivityType on every entry, so it always has a value here.
          log.ActivityType = (ActivityType)siloLog.ActivityType.Value;

          // Each property helper needs Obj assigned and Initialize called before GetDisplay can
          // return its label.
          var activityTypeProperty = new ActivityTypeProperty();
          activityTypeProperty.Obj = siloLog;
          activityTypeProperty.Initialize();
          log.LeftMainLabel = activityTypeProperty.GetDisplay();

          var activityTickProperty = new ActivityTickProperty(this.mFarmTimeZoneHelper);
          activityTickProperty.Obj = siloLog;
          activityTickProperty.Initialize();
          log.LeftDetailLabel = activityTickProperty.GetDisplay();

          var amountProperty = new AmountProperty(this.mAppSettings);
          amountProperty.Obj = siloLog;
          amountProperty.Initialize();
          // Amount is filled only for feed deliveries and fill levels; for the other activity
          // types it stays at its default when formatted.
          log.RightLabel = amountProperty.GetDisplay();

          // Every record built here is marked editable, whatever its activity type.
          log.IsEditable = true;
          data.SiloLogRecords.Add(log);
        }

        // Silos without any activity are left out of the result.
        if (data.SiloLogRecords.Count > 0)
        {
          list.Add(data);
        }
      }


      return list;
    }

    private List<SiloLog> GetSiloLogs(DatabaseUnitOfWork readableDb)
    {
      // Each query filters by farm in the database. ToList runs before Select, so the mapping into
      // SiloLog happens in memory and is not translated to SQL.
      var disinfectionData = readableDb.MergedDb.Connection.Table<SiloDisinfection>().
                                        Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList().
                                        Select((x) => new SiloLog()
      {
        Id = x.Id,
        SiloId = x.SiloId,
        ActivityTick = x.ActivityTick,
        FarmId = x.FarmId,
        ActivityType = (int)ActivityType.Disinfection,
      }).ToList();

      // Cleaning, disinfection and maintenance rows carry no amount, so Amount is left unset for
      // them.
      var cleaningData = readableDb.MergedDb.Connection.Table<SiloCleaning>().
                                    Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList().
                                    Select((x) => new SiloLog()
      {
        Id = x.Id,
        SiloId = x.SiloId,
        ActivityTick = x.ActivityTick,
        FarmId = x.FarmId,
        ActivityType = (int)ActivityType.Cleaning,
      }).ToList();

      var maintenanceData = readableDb.MergedDb.Connection.Table<SiloMaintenance>().
                                       Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList().
                                       Select((x) => new SiloLog()
      {
        Id = x.Id,
        SiloId = x.SiloId,
        ActivityTick = x.ActivityTick,
        FarmId = x.FarmId,
        ActivityType = (int)ActivityType.Maintenance,
      }).ToList();

      // Feed deliveries and fill levels are the only two sources that copy Amount.
      var feedDeliveryData = readableDb.MergedDb.Connection.Table<SiloFeedDelivery>().
                                        Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList().
                                        Select((x) => new SiloLog()
      {
        Id = x.Id,
        SiloId = x.SiloId,
        Amount = x.Amount,
        ActivityTick = x.ActivityTick,
        FarmId = x.FarmId,
        ActivityType = (int)ActivityType.FeedDelivery,
      }).ToList();

      var fillLevelData = readableDb.MergedDb.Connection.Table<SiloFillLevel>().
                                     Where(x => x.FarmId == this.mAppSettings.SelectedFarm).ToList().
                                     Select((x) => new SiloLog()
      {
        Id = x.Id,
        SiloId = x.SiloId,
        Amount = x.Amount,
        ActivityTick = x.ActivityTick,
        FarmId = x.FarmId,
        ActivityType = (int)ActivityType.FillLevel,
      }).ToList();

      // Union drops entries that SiloLog's equality treats as equal. The merged sequence is then
      // sorted newest first by ActivityTick.
      var unionData = maintenanceData.Union(cleaningData).Union(disinfectionData)
                                      .Union(feedDeliveryData).Union(fillLevelData);
      var result = unionData.OrderByDescending(x => x.ActivityTick).ToList();
      return result;
    }
  }
}
