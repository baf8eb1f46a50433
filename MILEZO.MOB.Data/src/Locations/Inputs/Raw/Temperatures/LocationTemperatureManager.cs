/*
 * Local store manager for location temperature records. It tags the records with their plugin and
 * resource type and lists the editable properties that describe one record. It also offers queries
 * by selected farm, by location and by activity-tick range. Its wrappers run the base create,
 * update and delete calls against the farm selected in the application settings, reading that farm
 * at each call.
 */
using System.Collections.Generic;
using System.Linq;

using MOB.Common;
using MOB.Common.DB;

using MILEZO.Shared.Core;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

using MILEZO.MOB.Data.Locations;
using SQLite;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures
{
    public class LocationTemperatureManager : BaseLocalChangesModelManager<LocationTemperature>, IFarmContextModelManager<LocationTemperature>
    {
        /// <summary>
        /// Supplies the selected farm for queries and writes, and is handed to the temperature
        /// property so it can choose a unit.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Passed to the time-based properties.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        //
        // --- CONSTRUCTOR -----------------------------------------
        //

        public LocationTemperatureManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            // Both dependencies are kept for later use by the queries, the wrappers and the
            // property list.
            this.mAppSettings = appSettings;
            this.mFarmTimeZoneHelper = farmTimeZoneHelper;

            this.PluginType = "ProductionsCore";
            this.UiPluginType = "ProductionsCore";
            this.ResourceType = "locations/temperatures";
        }

        /// <summary>
        /// Returns a new list of new property instances on each call, in this order: id, activity
        /// tick, temperature, location, source, placement, modified time and created time.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var propertyList = new List<IObjProperty>()
            {
                new IdProperty<LocationTemperature>(),
                new Properties.ActivityTickProperty(this.mFarmTimeZoneHelper),
                new Properties.TemperatureProperty(this.mAppSettings),
                new Properties.LocationIdProperty(),
                new Properties.SourceTypeProperty(),
                new Properties.SensorPlacementProperty(),
                new ModifiedTimeProperty<LocationTemperature>(this.mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationTemperature>(this.mFarmTimeZoneHelper)
            };
            return propertyList;
        }

        #region Select queries and methods
        /// <summary>
        /// 
        /// </summary>
        /// <param name="readableDb"></param>
        /// <returns></returns>
        public TableQuery<LocationTemperature> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The query is returned without being run, so callers may add filters or ordering
            // before executing it.
            var query = this.GetAllQuery(readableDb)
                .Where(x =>
                    x.FarmId == mAppSettings.SelectedFarm
                );
            return query;
        }

        /// <summary>
        /// Filters by location only, not by farm, and sorts highest tick first; in SQLite, rows
        /// with a null ActivityTick come last in descending order.
        /// </summary>
        public List<LocationTemperature> GetDataByLocation(
            DatabaseUnitOfWork readableDb,
            string locationId
            )
        {
            var query = this.GetAllQuery(readableDb)
                .Where(x =>
                    x.LocationId == locationId
                )
                .OrderByDescending(x => x.ActivityTick)
                ;

            return query.ToList();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="readableDb"></param>
        /// <returns></returns>
        public TableQuery<LocationTemperature> GetDataQueryByTickRange(
            DatabaseUnitOfWork readableDb,
            string locationId,
            long fromTick,
            long toTick)
        {
            // Both bounds are inclusive: fromTick 100 and toTick 200 keep ticks 100 and 200. A
            // null tick never matches, and a fromTick greater than toTick returns nothing. The
            // query is returned unexecuted and sorted newest first.
            var query = this.GetAllQuery(readableDb)
                .Where(x =>
                    x.LocationId == locationId
                    && x.ActivityTick >= fromTick
                    && x.ActivityTick <= toTick
                )
                .OrderByDescending(x => x.ActivityTick);

            return query;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="readableDb"></param>
        /// <param name="locationId"></param>
        /// <returns></returns>
        public List<LocationTemperature> GetDataByTickRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            // Uses the same filter and order as GetDataQueryByTickRange, but runs the query and
            // returns a list.
            var query = this.GetAllQuery(readableDb)
                .Where(x =>
                    x.LocationId == locationId
                    && x.ActivityTick >= fromTick
                    && x.ActivityTick <= toTick
                )
                .OrderByDescending(x => x.ActivityTick);

            return query.ToList();
        }
        #endregion

        #region Local Changes CRUD Methods
        /// <summary>
        /// Each BySelectedFarm wrapper passes the currently selected farm as the context to the
        /// matching base method and returns that method's change info.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return this.Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LocationTemperature model)
        {
            return this.Create(writableDb, mAppSettings.SelectedFarm, model);
        }
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LocationTemperature> models)
        {
            return this.Create(writableDb, mAppSettings.SelectedFarm, models);
        }
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return this.Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return this.Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return this.Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }
        /// <summary>
        /// Deletes by FarmId directly on both the main and the merged connections and returns the
        /// total of removed rows, so 3 plus 2 gives 5. It does not go through the base Delete, so
        /// no change info is produced.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return
                writableDb.Db.Connection.Table<LocationTemperature>()
                    .Delete(x => x.FarmId == contextId)
                +
                writableDb.MergedDb.Connection.Table<LocationTemperature>()
                    .Delete(x => x.FarmId == contextId)
                ;
        }
        #endregion
    }
}
