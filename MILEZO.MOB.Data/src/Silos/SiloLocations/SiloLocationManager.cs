/*
 * Stores and queries the records that link a silo to a location, building on the local-changes
 * manager base. Most write methods pass the currently selected farm from the application settings
 * to the inherited Create, Update and Delete, so callers supply only the record or its id.
 * GetPropertyList supplies the property set for a record, wiring the location and silo managers
 * into the reference properties and the time-zone helper into the time properties.
 * DeleteAllByContext removes a farm's rows directly from both connections.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.SiloLocations.Property;

namespace MILEZO.MOB.Data.Silos.SiloLocations
{
    public class SiloLocationManager : BaseLocalChangesModelManager<SiloLocation>, IFarmContextModelManager<SiloLocation>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly LocationManager mLocationManager;
        private readonly SiloManager mSiloManager;

        public SiloLocationManager(IDatabaseService dbService, ISyncService dataSyncService,
            ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper,
            LocationManager locationManager, SiloManager siloManager) :
            base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mLocationManager = locationManager;
            mSiloManager = siloManager;

            PluginType = "SiloCore";
            UiPluginType = "SiloCore";
            ResourceType = "silolocations";
        }

        /// <summary>
        /// Builds new property instances on every call. The names resolve to the
        /// SiloLocations.Property classes, not to the same-named silo classes in Silos.Property.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>()
            {
                new IdProperty(),
                new LocationIdProperty(mLocationManager),
                new SiloIdProperty(mSiloManager),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        public TableQuery<SiloLocation> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Returns a composable TableQuery rather than results; the query runs only when the
            // caller enumerates it.
            return GetAllQuery(readableDb).Where(i => i.FarmId == mAppSettings.SelectedFarm);
        }

        public TableQuery<SiloLocation> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId)
        {
            // Filters by location only, so records from every farm that carry this location id are
            // included.
            return GetAllQuery(readableDb).Where(i => i.LocationId == locationId);
        }

        /// <summary>
        /// The create, update and delete overloads all use the farm selected at the time of the
        /// call as the farm argument.
        /// </summary>
        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, SiloLocation model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public virtual MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<SiloLocation> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public virtual MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public virtual MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public virtual List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes straight through both the Db and MergedDb connections, bypassing the inherited
        /// Delete methods, and returns the summed row counts: 3 rows in Db plus 2 in MergedDb gives
        /// 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            var result = 0;
            result += writableDb.Db.Connection.Table<SiloLocation>().Delete(x => x.FarmId == contextId);
            result += writableDb.MergedDb.Connection.Table<SiloLocation>().Delete(x => x.FarmId == contextId);
            return result;
        }
    }
}
