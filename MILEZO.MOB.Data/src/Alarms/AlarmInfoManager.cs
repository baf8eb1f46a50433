/*
 * Manages alarms stored on the device for the farm chosen in ApplicationSettings. Each
 * *BySelectedFarm method reads SelectedFarm when it is called and passes it as the farm id to the
 * matching base method, so changing the selected farm changes where later calls read and write.
 * GetPropertyList supplies the property objects that expose alarm fields with metadata.
 * DeleteAllByContext clears a whole farm from both stores that a DatabaseUnitOfWork holds.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SQLite;
using MOB.Common.DB;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Alarms.Property;

namespace MILEZO.MOB.Data.Alarms {
    public class AlarmInfoManager: BaseLocalChangesModelManager<AlarmInfo>, IFarmContextModelManager<AlarmInfo> {
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly LocationManager mLocationManager;

        #region Constructors

        public AlarmInfoManager(IDatabaseService dbService, ISyncService dataSyncService,
                                FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings, FarmManager farmManager, LocationManager locationManager) : base(dataSyncService, dbService) {

            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mLocationManager = locationManager;
            // These three strings tie the manager to the alarm plugin and the "alarms" resource,
            // the same id that AlarmInfoApiManager passes to its base.
            PluginType = "AlarmCore";
            UiPluginType = "AlarmCore";
            ResourceType = "alarms";
        }
        #endregion

        #region methods
        /// <summary>
        /// A new list of new property objects is built on every call, so each caller gets its own
        /// instances; the three tick properties share the time zone helper for showing dates.
        /// </summary>
        public override List<IObjProperty> GetPropertyList() {
            return new List<IObjProperty>() {
                new IdProperty(),
                new TypeProperty(),
                new CategoryProperty(),
                new TitleProperty(),
                new DescriptionProperty(),
                new WhereProperty(mFarmManager,mLocationManager),
                new ActivatedTickProperty(mFarmTimeZoneHelper),
                new AcknowledgedTickProperty(mFarmTimeZoneHelper),
                new DeactivatedTickProperty(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// The result is a query rather than a list, so callers can add more filters before it runs
        /// against the database.
        /// </summary>
        public TableQuery<AlarmInfo> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb) {
            return GetAllQuery(readableDb).Where(
                x => (x.FarmId == mAppSettings.SelectedFarm));
        }

        /// <summary>
        /// All three Create overloads work the same way: they only supply the selected farm and
        /// leave the actual insert to the base class.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb,
                                                     string objId,
                                                     List<IObjProperty> propertyList) {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, AlarmInfo model) {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<AlarmInfo> models) {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb,
                                                     string objId,
                                                     List<IObjProperty> propertyList) {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Deleting by id is also scoped to the selected farm, so an id that belongs to a different
        /// farm is passed along with that farm as its context.
        /// </summary>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, String objId) {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<String> objIdList) {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes every alarm whose FarmId equals contextId from the Db store and then from the
        /// MergedDb store, and returns the sum of the rows removed; for example, 3 rows in Db and 2
        /// in MergedDb gives 5, and a farm with no alarms gives 0.
        /// </summary>
        public Int32 DeleteAllByContext(DatabaseUnitOfWork writableDb, String contextId) {
            return writableDb.Db.Connection.Table<AlarmInfo>().Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<AlarmInfo>().Delete(x => x.FarmId == contextId);
        }

        #endregion
    }
}
