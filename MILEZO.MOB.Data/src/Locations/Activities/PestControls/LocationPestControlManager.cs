/*
 * Manages locally stored pest control records for locations, adding farm-scoped create, update,
 * delete and query helpers to the base local-changes manager. The location, pesticide and service
 * provider managers and the farm time-zone helper are kept only to pass to the property objects
 * that GetPropertyList builds. Each of those property objects reads and writes one field of a pest
 * control record. Each BySelectedFarm method reads the selected farm from ApplicationSettings when
 * called and forwards to the matching base method. DeleteAllByContext removes a farm from both the
 * main and the merged database.
 */
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using MILEZO.MOB.Data.Locations.Activities.PestControls.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using SQLite;
using System.Linq;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls
{
    public class LocationPestControlManager : BaseLocalChangesModelManager<LocationPestControl>, IFarmContextModelManager<LocationPestControl>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly LocationManager mLocationmanager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly PesticideManager mPesticideManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public LocationPestControlManager(ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            LocationManager locationManager,
            ServiceProviderManager serviceProviderManager,
            PesticideManager pesticideManager,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            // mDbService is inherited; it is assigned here in addition to passing dbService to the
            // base constructor.
            mDbService = dbService;
            mAppSettings = appSettings;
            mLocationmanager = locationManager;
            mServiceProviderManager = serviceProviderManager;
            mPesticideManager = pesticideManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "HousesCore";
            UiPluginType = "HousesCore";
            // PluginType and UiPluginType are both HousesCore, the same values the emergency power
            // supply test manager uses.
            ResourceType = "locations/pestcontrols";
        }

        /// <summary>
        /// The list order is the order the fields are handed out.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // Eleven properties are created on each call. DosageProperty receives
            // ApplicationSettings so it can pick its unit from the user's unit system when
            // initialised, and the pesticide and service provider pickers receive their managers.
            return new List<IObjProperty>
            {
                new IdProperty<LocationPestControl>(),
                new ActivityTickProperty(mFarmTimeZoneHelper),
                new LocationIdProperty(mLocationmanager),
                new PesticideIdProperty(mPesticideManager),
                new ServiceProviderIdProperty(mServiceProviderManager),
                new ServiceNoProperty(),
                new DosageProperty(mAppSettings),
                new MethodProperty(),
                new DescriptionProperty(),
                new CreatedTimeProperty<LocationPestControl>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<LocationPestControl>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Returns an unexecuted sqlite-net query of records whose FarmId equals the selected farm,
        /// so callers can chain further conditions before it runs.
        /// </summary>
        public TableQuery<LocationPestControl> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            var query = GetAllQuery(readableDb)
                        .Where(x => x.FarmId == mAppSettings.SelectedFarm);
            return query;
        }

        /// <summary>
        /// The create overloads differ only in their input: one id with a property list, one model,
        /// or a list of models, each created under the selected farm.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LocationPestControl model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LocationPestControl> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Updates the fields in the property list for one id within the selected farm.
        /// </summary>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Bypasses the base Delete methods and the MasterChangeInfo they return; the result is the
        /// two row counts added together, so 4 from Db and 0 from MergedDb gives 4.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return
                writableDb.Db.Connection.Table<LocationPestControl>().Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<LocationPestControl>().Delete(x => x.FarmId == contextId);
        }
    }
}
