/*
 * Keeps the user's selected organization and farm in ApplicationSettings and writes every change
 * through the Db of the unit of work the caller passes in. The setters here do not commit;
 * HandleSelectedFarmChanged opens and commits its own unit. The constructor subscribes to the sync
 * service's SelectedFarmChanged event, and each firing runs CheckIsReselectFarmNeeded. That check
 * takes one of two paths. If the stored farm or organization is gone, it flags SwitchFarmRequired
 * and raises SelectedFarmNotAvailable. Otherwise it clears the flag and, when nothing is selected
 * yet but rows exist, falls through to SelectFarmAutomatically. Managers are resolved from the
 * container on each call rather than held.
 */
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using SimpleInjector;
using SQLite;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.App
{
  public class MilezoAppService : IMilezoAppService
  {
    private readonly ISyncService mSyncService;
    private IDatabaseService mDbService;
    private ApplicationSettings mAppSettings;
    private Container mContainer;

    public MilezoAppService(
      IDatabaseService dbService,
      ISyncService syncService,
      ApplicationSettings appSettings,
      Container container)
    {
      mDbService = dbService;
      mSyncService = syncService;
      mAppSettings = appSettings;
      mContainer = container;
      // Subscribed once here; every sync notification then runs the reselect check in its own
      // committed unit of work.
      mSyncService.SelectedFarmChanged += HandleSelectedFarmChanged;
    }

    private void HandleSelectedFarmChanged(object sender, EventArgs e)
    {
      // The event carries no unit of work, so one is opened here; the Commit after the check
      // persists both the SwitchFarmRequired flag and any automatic selection.
      using (var writableDb = mDbService.CreateWritable(true))
      {
        CheckIsReselectFarmNeeded(writableDb);
        writableDb.Commit();
      }
    }

    public void CheckIsReselectFarmNeeded(DatabaseUnitOfWork writableDb)
    {
      var orgManager = mContainer.GetInstance<OrganizationManager>();
      var farmManager = mContainer.GetInstance<FarmManager>();

      var selectedOrgId = mAppSettings.SelectedOrganization;
      var selectedFarmId = mAppSettings.SelectedFarm;

      // The text of Guid.Empty serves as the no-selection marker in settings.
      var emptyId = Guid.Empty.ToString();

      //if selected farm is removed, prompt alert for reselect farm
      var currentOrg = orgManager.GetData(writableDb, selectedOrgId);
      var currentFarm = farmManager.GetData(writableDb, selectedFarmId);
      // A missing organization alone also triggers this when a farm id is stored; with the farm
      // set to the empty-guid marker this branch is skipped and auto-selection below may run
      // instead.
      if ((currentOrg == null || currentFarm == null) && mAppSettings.SelectedFarm != emptyId)
      {
        mAppSettings.SwitchFarmRequired = true;
        mAppSettings.Update(writableDb.Db);
        // Returns without auto-selecting, leaving the new choice to whoever handles the event.
        SelectedFarmNotAvailable?.Invoke(this, EventArgs.Empty);
        return;
      }

      // coming back from e750M sync (which break all the sync process)
      mAppSettings.SwitchFarmRequired = false;
      // Reached when both stored ids resolve or no farm was chosen, so a flag left by an earlier
      // failed check is cleared here.
      mAppSettings.Update(writableDb.Db);

      // Counts every row in the merged database with no organization filter; a single row is
      // enough to allow auto-selection.
      var newOrgAvailable = writableDb.MergedDb.Connection.Table<Organization>().Count() > 0;
      var newFarmAvailable = writableDb.MergedDb.Connection.Table<Farm>().Count() > 0;

      // Auto-select when a stored id is null, empty or the empty-guid marker and at least one row
      // of that kind exists.
      if (((String.IsNullOrEmpty(selectedOrgId) || emptyId.Equals(selectedOrgId)) && newOrgAvailable)
        || ((String.IsNullOrEmpty(selectedFarmId) || emptyId.Equals(selectedFarmId)) && newFarmAvailable))
      {
        // 第一次登入，直接自行挑一個，不需要提示
        SelectFarmAutomatically(writableDb);
      }
    }

    public event EventHandler<EventArgs> SelectedFarmNotAvailable;

    public Organization GetSelectedOrganization(DatabaseUnitOfWork readableDb)
    {
      string organizationId = mAppSettings.SelectedOrganization;
      // Only the empty-guid marker short-circuits to null; a null or empty id is still passed to
      // the manager lookup.
      if (organizationId != Guid.Empty.ToString())
      {
        var orgManager = mContainer.GetInstance<OrganizationManager>();
        return orgManager.GetData(readableDb, organizationId);
      }

      return null;
    }

    public void SetSelectedOrganization(DatabaseUnitOfWork writableDb, string organizationId)
    {
      mAppSettings.SelectedOrganization = organizationId;
      mAppSettings.Update(writableDb.Db);
    }

    public bool HasSelectedFarm
    {
      get
      {
        // Opens and disposes a readable unit on every access, so each read of this property
        // queries the database.
        using (var db = mDbService.CreateReadable())
        {
          return GetSelectedFarm(db) != null;
        }
      }
    }

    public Farm GetSelectedFarm(DatabaseUnitOfWork readableDb)
    {
      string farmId = mAppSettings.SelectedFarm;
      if (farmId != Guid.Empty.ToString())
      {
        var farmManager = mContainer.GetInstance<FarmManager>();
        return farmManager.GetData(readableDb, farmId);
      }

      return null;
    }

    /// <summary>
    /// Uses the farm as given without reloading it or touching LastSelectedTime, unlike the string
    /// overload; farm must not be null since its fields are read directly.
    /// </summary>
    public void SetSelectedFarm(DatabaseUnitOfWork writableDb, Farm farm)
    {
      mAppSettings.SwitchFarmRequired = false;
      mAppSettings.SelectedOrganization = farm.OrgId;
      mAppSettings.SelectedFarm = farm.Id;
      mAppSettings.SelectedFarmTimezoneId = farm.TimezoneId;
      mAppSettings.SelectedFarmCountryId = farm.Country;
      mAppSettings.Update(writableDb.Db);
    }

    public void SetSelectedFarm(DatabaseUnitOfWork writableDb, string farmId)
    {
      var farmManager = mContainer.GetInstance<FarmManager>();

      // Both an empty string and the empty-guid text clear the farm, but SelectedOrganization is
      // left unchanged, unlike ClearSelectedFarm.
      if (farmId == Guid.Empty.ToString() || farmId == String.Empty)
      {
        mAppSettings.SwitchFarmRequired = false;
        mAppSettings.SelectedFarm = Guid.Empty.ToString();
        mAppSettings.SelectedFarmTimezoneId = String.Empty;
        mAppSettings.SelectedFarmCountryId = String.Empty;
        mAppSettings.Update(writableDb.Db);
        return;
      }

      var farm = farmManager.GetData(writableDb, farmId);
      // An unknown id changes nothing, neither the farm row nor settings, and reports no error.
      if (farm != null)
      {
        // update farm last selection time
        farm.LastSelectedTime = DateTime.Now.Ticks;
        // The farm row is updated with local-time ticks through the merged connection of the same
        // unit that receives the settings write.
        writableDb.MergedDb.Connection.Update(farm);

        // update app settings
        mAppSettings.SwitchFarmRequired = false;
        mAppSettings.SelectedOrganization = farm.OrgId;
        mAppSettings.SelectedFarm = farmId;
        mAppSettings.SelectedFarmTimezoneId = farm.TimezoneId;
        mAppSettings.SelectedFarmCountryId = farm.Country;
        mAppSettings.Update(writableDb.Db);
      }
    }

    /// <summary>
    /// Resets organization and farm to the empty-guid marker but leaves SwitchFarmRequired as it
    /// is.
    /// </summary>
    public void ClearSelectedFarm(DatabaseUnitOfWork writableDb)
    {
      mAppSettings.SelectedOrganization = Guid.Empty.ToString();
      mAppSettings.SelectedFarm = Guid.Empty.ToString();
      mAppSettings.SelectedFarmTimezoneId = String.Empty;
      mAppSettings.SelectedFarmCountryId = String.Empty;
      mAppSettings.Update(writableDb.Db);
    }

    public void SelectFarmAutomatically(DatabaseUnitOfWork writableDb)
    {
      // Does nothing while the stored farm still resolves, so repeated calls keep an existing
      // choice.
      if (GetSelectedFarm(writableDb) == null)
      {
        var orgManager = mContainer.GetInstance<OrganizationManager>();
        var farmManager = mContainer.GetInstance<FarmManager>();

        // Lowest Priority wins, e.g. farms with priorities 3, 1 and 2 give the one with 1; no
        // farms gives null and an organization-only selection.
        var farm = farmManager.GetAllQuery(writableDb).OrderBy(f => f.Priority).FirstOrDefault();
        if (farm != null)
        {
          // update farm last select time
          farm.LastSelectedTime = DateTime.Now.Ticks;
          writableDb.MergedDb.Connection.Update(farm);

          // update app setting
          mAppSettings.SelectedOrganization = farm.OrgId;
          mAppSettings.SelectedFarm = farm.Id;
          mAppSettings.SelectedFarmTimezoneId = farm.TimezoneId;
          mAppSettings.SelectedFarmCountryId = farm.Country;
        }
        else
        {
          // With no farms, the first organization the query returns is stored; with none, the
          // empty-guid marker is stored.
          var org = orgManager.GetAllQuery(writableDb).FirstOrDefault();
          if (org != null)
          {
            mAppSettings.SelectedOrganization = org.Id;
          }
          else
          {
            mAppSettings.SelectedOrganization = Guid.Empty.ToString();
          }

          mAppSettings.SelectedFarm = Guid.Empty.ToString();
          mAppSettings.SelectedFarmTimezoneId = String.Empty;
          mAppSettings.SelectedFarmCountryId = String.Empty;
        }
        // One settings write covers both branches; unlike SetSelectedFarm, SwitchFarmRequired is
        // not touched.
        mAppSettings.Update(writableDb.Db);
      }
    }

    public bool IsSingleFarm(DatabaseUnitOfWork readableDb)
    {
      var farmManager = mContainer.GetInstance<FarmManager>();
      // True when the manager's query returns zero or one farm.
      return farmManager.GetDataQueryBySelectedOrg(readableDb).Count() <= 1;
    }

    public Task<MilezoEventArgs> SignOut()
    {
      // Sign-out is handed entirely to the connection manager's Disconnect; no selection settings
      // are cleared here.
      var connMgr = mContainer.GetInstance<ConnectionManager>();
      return connMgr.Disconnect();
    }
  }
}
