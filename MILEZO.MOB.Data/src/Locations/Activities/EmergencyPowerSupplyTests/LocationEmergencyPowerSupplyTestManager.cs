/*
 * Manages locally stored emergency power supply test records, adding farm-scoped create, update,
 * delete and query helpers to the base local-changes manager. Each BySelectedFarm method reads the
 * selected farm from ApplicationSettings at the moment it is called and forwards to the matching
 * base method, so records go under whichever farm is selected then. GetPropertyList defines the
 * editable fields, each wrapped in a property object that reads and writes one model field.
 * DeleteAllByContext clears a farm from both the main and the merged database.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests.Properties;
using MILEZO.MOB.Data.Property.Common;
using SQLite;
using System.Linq;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests
{
    public class LocationEmergencyPowerSupplyTestManager : BaseLocalChangesModelManager<LocationEmergencyPowerSupplyTest>, IFarmContextModelManager<LocationEmergencyPowerSupplyTest>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly LocationManager mLocationmanager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public LocationEmergencyPowerSupplyTestManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            LocationManager locationManager,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            // mDbService is an inherited field; it is assigned here in addition to passing
            // dbService to the base constructor.
            mDbService = dbService;
            mAppSettings = appSettings;
            mLocationmanager = locationManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "HousesCore";
            UiPluginType = "HousesCore";
            // ResourceType is the same string the API manager passes to its base for this record
            // type.
            ResourceType = "locations/emergencypowersupplytest";
        }

        /// <summary>
        /// Builds new property objects on every call, in the order id, date, location, passed,
        /// comment, created time, modified time; the location and time properties receive the
        /// manager and time-zone helper they need.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new IdProperty<LocationEmergencyPowerSupplyTest>(),
                new ActivityTickProperty(mFarmTimeZoneHelper),
                new LocationIdProperty(mLocationmanager),
                new PassedProperty(),
                new CommentProperty(),
                new CreatedTimeProperty<LocationEmergencyPowerSupplyTest>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationEmergencyPowerSupplyTest>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Keeps only records whose FarmId equals the selected farm; the sqlite-net query is
        /// returned unexecuted, so callers can add further conditions.
        /// </summary>
        public TableQuery<LocationEmergencyPowerSupplyTest> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            var query = GetAllQuery(readableDb)
                        .Where(x => x.FarmId == mAppSettings.SelectedFarm);
            return query;
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LocationEmergencyPowerSupplyTest model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LocationEmergencyPowerSupplyTest> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Both delete overloads scope the ids to the selected farm; the list form returns the list
        /// of change infos produced by the base method.
        /// </summary>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes directly through the two connections rather than through the base Delete
        /// methods, so no MasterChangeInfo is produced and only the combined row count is returned:
        /// 3 rows in Db plus 2 in MergedDb returns 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return
                writableDb.Db.Connection.Table<LocationEmergencyPowerSupplyTest>().Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<LocationEmergencyPowerSupplyTest>().Delete(x => x.FarmId == contextId);
        }
    }
}
