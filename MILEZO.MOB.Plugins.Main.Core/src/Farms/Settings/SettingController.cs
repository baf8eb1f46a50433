/*
 * Reads and writes the app's sync and connection-check intervals, and builds the list of entries
 * shown on the settings screen. GetData turns the stored millisecond intervals into enum choices
 * on a SettingData. GetProperties then picks entries by selected farm and permission, and
 * InitializeProperties fills in their values. RestoreInstanceState repeats those last two steps on
 * a deserialized model. SetData walks only the dirty properties and sends the sync and ping ones
 * to SetRefreshRate and SetPingRate, which map the enums back to milliseconds, save them through a
 * writable unit of work and then push the change to the sync service or the connection manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MOB.Common.TaskAction;
using MOB.Common.DB;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.Settings
{
    /// <summary>
    /// One ApplicationSettings instance is shared by reads and writes, so a value changed by
    /// SetRefreshRate or SetPingRate is what the next GetData maps back into enums.
    /// </summary>
    public class SettingController : CoreController
    {
        #region Fields
        private IDatabaseService mDbService;
        private IMilezoAppService mAppService;
        /// <summary>
        /// Holds the intervals in milliseconds; it is changed in memory and then saved with Update
        /// on a writable unit of work.
        /// </summary>
        private ApplicationSettings mAppSettings;
        private ISyncService mDataSyncService;
        private OrganizationManager mOrganizationManager;
        private FarmManager mFarmManager;
        private ConnectionManager mConnectionManager;
        private LocationManager mLocationManager;
        #endregion

        /// <summary>
        /// Every task this controller starts runs through PerformTask on the medium-priority
        /// scheduler that is handed to the base class.
        /// </summary>
        public SettingController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            IMilezoAppService appService, ISyncService dataSyncService,
            ApplicationSettings appSettings, OrganizationManager organizationManager, FarmManager farmManager,
            ConnectionManager connectionManager, LocationManager locationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mAppService = appService;
            this.mDataSyncService = dataSyncService;
            this.mAppSettings = appSettings;
            this.mOrganizationManager = organizationManager;
            this.mFarmManager = farmManager;
            this.mConnectionManager = connectionManager;
            this.mLocationManager = locationManager;
        }

        public Task<MilezoEventArgs<ModelData<SettingData>>> GetData()
        {
            return PerformTask<MilezoEventArgs<ModelData<SettingData>>>("SettingController.GetData", (ct) =>
            {
                SettingData obj = new SettingData();
                // The model is filled before the property list is built, and InitializeProperties
                // later attaches this same instance to each property.
                GetRefreshRate(obj);
                GetPingRate(obj);

                var eventData = new MilezoEventArgs<ModelData<SettingData>>()
                {
                    Data = new ModelData<SettingData>()
                    {
                        Model = obj
                    }
                };
                var props = GetProperties();
                InitializeProperties(obj, props);
                // Cast upcasts each typed property to IObjProperty so the list fits
                // ModelData.Properties.
                eventData.Data.Properties = props.Cast<IObjProperty>().ToList();

                return Task.FromResult(eventData);
            });
        }

        private void GetRefreshRate(SettingData obj)
        {
            // Only the five exact millisecond values map to an enum. Any other stored value, for
            // example 900000 (15 minutes), falls to the default and is shown as Minutes5 without
            // changing the stored setting.
            switch (mAppSettings.SynchronizationInterval)
            {
                case 300000:
                    obj.RefreshInterval = SyncIntervalType.Minutes5;
                    break;
                case 600000:
                    obj.RefreshInterval = SyncIntervalType.Minutes10;
                    break;
                case 1200000:
                    obj.RefreshInterval = SyncIntervalType.Minutes20;
                    break;
                case 1800000:
                    obj.RefreshInterval = SyncIntervalType.Minutes30;
                    break;
                case 3600000:
                    obj.RefreshInterval = SyncIntervalType.Minutes60;
                    break;
                default:
                    obj.RefreshInterval = SyncIntervalType.Minutes5;
                    break;
            }
        }

        private void GetPingRate(SettingData obj)
        {
            // Same pattern as the refresh rate: only the six listed values match. A stored 20000
            // would be shown as Seconds5, and the stored value stays as it is.
            switch (mAppSettings.ConnectionDetectionInterval)
            {
                case 5000:
                    obj.PingInterval = PingIntervalType.Seconds5;
                    break;
                case 10000:
                    obj.PingInterval = PingIntervalType.Seconds10;
                    break;
                case 15000:
                    obj.PingInterval = PingIntervalType.Seconds15;
                    break;
                case 30000:
                    obj.PingInterval = PingIntervalType.Seconds30;
                    break;
                case 60000:
                    obj.PingInterval = PingIntervalType.Seconds60;
                    break;
                case 120000:
                    obj.PingInterval = PingIntervalType.Seconds120;
                    break;
                default:
                    obj.PingInterval = PingIntervalType.Seconds5;
                    break;
            }
        }

        public Task<MilezoEventArgs> SetData(ModelData<SettingData> data)
        {
            return PerformTask<MilezoEventArgs>("SettingController.SetData", (ct) =>
            {
                // Only properties the user changed are visited, and ids other than the two
                // intervals are ignored. Each handler opens and commits its own unit of work, so
                // if the second one throws, the first change is already saved.
                foreach (IObjProperty preference in data.GetDirtyProperties())
                {
                    string id = preference.Metadata.Id;
                    switch (id)
                    {
                        case SyncIntervalProperty.METADATA_ID:
                            SetRefreshRate(preference as SyncIntervalProperty);
                            break;
                        case PingIntervalProperty.METADATA_ID:
                            SetPingRate(preference as PingIntervalProperty);
                            break;
                        default:
                            break;
                    }    
                }

                // Returns empty event args; the result carries no information about which settings
                // actually changed.
                return Task.FromResult(new MilezoEventArgs());
            });
        }

        #region Properties
        /// <summary>
        /// Builds a new list on every call. The two switch entries are always first, the middle
        /// entries depend on a selected farm and on permissions checked at call time, and
        /// SyncIntervalProperty is always added last.
        /// </summary>
        private List<BaseObjProperty<SettingData>> GetProperties()
        {
            List<BaseObjProperty<SettingData>> props = new List<BaseObjProperty<SettingData>>()
            {
                new SwitchOrganizationProperty(),
                new SwitchFarmProperty()
            };

            if (mAppService.HasSelectedFarm)
            {
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_LOCATION))
                {
                    props.Add(new HousesProperty());
                }
                if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_SILO))
                {
                    props.Add(new SilosProperty());
                }
            }

            // With a selected farm and READ_FARM, this adds the details entry. The same permission
            // is checked again further down for the dead-reason and egg entries.
            if (mAppService.HasSelectedFarm && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_FARM))
            {
                props.Add(new DetailsProperty());
            }

            if (mAppService.HasSelectedFarm && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_MASTERDATA))
            {
                props.Add(new ReferencesProperty());
            }

            if (mAppService.HasSelectedFarm && MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.READ_FARM))
            {
                props.Add(new DeadReasonSettingProperty());

                using (var readableDb = mDbService.CreateReadable())
                {
                    // Counts the selected farm's locations whose ProductionType is 4. The egg
                    // classification entry is added only when the count is at least one, and the
                    // read unit of work is disposed right after the count.
                    int count = mLocationManager.GetAllQuery(readableDb)
                        .Count(l => l.FarmId == mAppSettings.SelectedFarm
                            && l.ProductionType == 4);
                    if (count > 0)
                    {
                        props.Add(new EggClassificationSettingProperty());
                    }
                }
            }

            if (mAppService.HasSelectedFarm)
            {
                props.Add(new SyncLogProperty());
            }

            // Added without any condition, so with no farm selected the list holds only the two
            // switch entries and this one.
            props.Add(new SyncIntervalProperty());

            return props;
        }

        /// <summary>
        /// One read unit of work serves every lookup: organization and farm names, the switch
        /// visibility checks and the failed-change log.
        /// </summary>
        private void InitializeProperties(SettingData obj, List<BaseObjProperty<SettingData>> props)
        {
            using (var readableDb = mDbService.CreateReadable())
            {
                var selectedOrg = mAppService.GetSelectedOrganization(readableDb);
                // Stays empty when no organization is selected, so the entry shows a blank value
                // rather than null; the farm name below works the same way.
                string orgText = string.Empty;
                if (selectedOrg != null)
                    orgText = selectedOrg.Name;
                var selectedFarm = mAppService.GetSelectedFarm(readableDb);
                string farmText = string.Empty;
                if (selectedFarm != null)
                    farmText = selectedFarm.Name;

                // Failed changes are loaded only to count them for the sync log subtitle. The
                // query runs even when the list has no SyncLogProperty because no farm is
                // selected.
                string query = MasterChangeInfo.GetQueryForStatus(ChangesStatus.Failed);
                List<MasterChangeInfo> syncLogs = readableDb.Db.Connection.Query<MasterChangeInfo>(query);
                for (int j = 0; j < props.Count; j++)
                {
                    var preference = props[j];
                    // Initialize runs first, so the Visible and Value assignments below replace
                    // whatever Initialize set for those entries; Obj is bound at the end of each
                    // pass.
                    preference.Initialize();

                    if (preference.Metadata.Id == SwitchOrganizationProperty.METADATA_ID)
                    {
                        // Visibility is recomputed from the database on every initialization, so
                        // it follows organizations or farms added since the last load.
                        preference.Metadata.Visible = IsShowSwitchOrganization(readableDb);
                        preference.Value = orgText;
                    }
                    else if (preference.Metadata.Id == SwitchFarmProperty.METADATA_ID)
                    {
                        preference.Metadata.Visible = IsShowSwitchFarm(readableDb);
                        preference.Value = farmText;
                    }
                    else if (preference.Metadata.Id == SyncLogProperty.METADATA_ID)
                    {
                        // sync log
                        (preference as SyncLogProperty).SubTitle
                                = $"{syncLogs.Count} {MainPropertyStrings.ChangeLogPropertyType_StatusFailed}";
                    }

                    preference.Obj = obj;
                }
            }
        }

        /// <summary>
        /// Serializes the whole ModelData; on restore the property list is rebuilt rather than read
        /// back from the string.
        /// </summary>
        public string SaveInstanceState(ModelData<SettingData> data)
        {
            return data.Serialize();
        }

        public ModelData<SettingData> RestoreInstanceState(string value)
        {
            // The interval choices come from the saved string, not from mAppSettings, so a
            // restored screen keeps the user's unsaved selections.
            ModelData<SettingData> data = value.Deserialize<ModelData<SettingData>>();
            // Properties are rebuilt from the current farm selection and permissions, so they
            // reflect the state at restore time rather than at save time.
            var props = GetProperties();
            InitializeProperties(data.Model, props);

            data.Properties = props.Cast<IObjProperty>().ToList();

            return data;
        }
        #endregion

        #region Set settings value
        /// <summary>
        /// An unknown enum value falls back to the current setting, so it matches and nothing is
        /// written. Example: Minutes20 gives 1200000, which differs from a stored 300000, so the
        /// new value is saved, committed, and only then is the sync service resumed.
        /// </summary>
        private void SetRefreshRate(SyncIntervalProperty property)
        {
            int newValue;
            switch (property.EnumValue)
            {
                case SyncIntervalType.Minutes5:
                    newValue = 300000;
                    break;
                case SyncIntervalType.Minutes10:
                    newValue = 600000;
                    break;
                case SyncIntervalType.Minutes20:
                    newValue = 1200000;
                    break;
                case SyncIntervalType.Minutes30:
                    newValue = 1800000;
                    break;
                case SyncIntervalType.Minutes60:
                    newValue = 3600000;
                    break;
                default:
                    newValue = mAppSettings.SynchronizationInterval;
                    break;
            }

            if (newValue != mAppSettings.SynchronizationInterval)
            {
                using (var writableDb = mDbService.CreateWritable())
                {
                    // Assigned before Update so that the row written through this unit of work
                    // carries the new value.
                    mAppSettings.SynchronizationInterval = newValue;
                    mAppSettings.Update(writableDb.Db);
                    writableDb.Commit();
                }

                // Called only when the value actually changed, after the commit, and always with
                // false.
                mDataSyncService.ResumeGetWaiting(false);
            }
        }

        /// <summary>
        /// Mirrors SetRefreshRate. For example, Seconds30 gives 30000; if that equals the stored
        /// value, no write happens and the connection manager is left untouched.
        /// </summary>
        private void SetPingRate(PingIntervalProperty property)
        {
            int newValue;
            switch (property.EnumValue)
            {
                case PingIntervalType.Seconds5:
                    newValue = 5000;
                    break;
                case PingIntervalType.Seconds10:
                    newValue = 10000;
                    break;
                case PingIntervalType.Seconds15:
                    newValue = 15000;
                    break;
                case PingIntervalType.Seconds30:
                    newValue = 30000;
                    break;
                case PingIntervalType.Seconds60:
                    newValue = 60000;
                    break;
                case PingIntervalType.Seconds120:
                    newValue = 120000;
                    break;
                default:
                    newValue = mAppSettings.ConnectionDetectionInterval;
                    break;
            }

            if (newValue != mAppSettings.ConnectionDetectionInterval)
            {
                using (var writableDb = mDbService.CreateWritable())
                {
                    mAppSettings.ConnectionDetectionInterval = newValue;
                    mAppSettings.Update(writableDb.Db);
                    writableDb.Commit();
                }

                // The connection manager receives the new interval only after it has been
                // committed to the database.
                mConnectionManager.ConnectionDetectionInterval = newValue;
            }
        }
        #endregion

        #region Check showing switch org/farm
        private bool IsShowSwitchOrganization(DatabaseUnitOfWork readableDb)
        {
            // The Switch Organization option should only be shown if there are more than one organization that has at
            // least one farm with the user.These organizations can be shown in the Switch Organization prompt.
            // Empty organizations (without a farm) should not be shown.

            var organizationList = mOrganizationManager.GetAllQuery(readableDb).ToList();
            // Every organization and every farm are loaded into memory, and farms are matched to
            // organizations by OrgId. For example, with three organizations of which only two own
            // farms, the count is 2 and the entry is shown.
            var farmList = mFarmManager.GetAllQuery(readableDb).ToList();
            int count = 0;
            foreach (Organization organization in organizationList)
            {
                if (farmList.Count(p => p.OrgId == organization.Id) > 0)
                    count++;
            }

            return count > 1;
        }

        private bool IsShowSwitchFarm(DatabaseUnitOfWork readableDb)
        {
            // With no selected organization the entry is hidden. Otherwise the farms returned by
            // GetDataQueryBySelectedOrg are counted, and more than one is required.
            var organization = mAppService.GetSelectedOrganization(readableDb);
            if (organization == null)
                return false;

            // The Switch Farm option should only be shown if there are more than one farm in the selected organization.
            int count = mFarmManager.GetDataQueryBySelectedOrg(readableDb).Count();
            return count > 1;
        }

        #endregion
    }
}
