/*
 * Manager for raw humidity readings, built on the local-changes base so that edits go through its
 * Create, Update and Delete. Queries start from GetAllQuery and narrow it by selected farm, or by
 * location plus an inclusive ActivityTick window, always newest first. The CRUD wrappers bind each
 * change to the currently selected farm. DeleteAllByContext clears a farm's rows directly from
 * both the Db and MergedDb connections.
 */
using MOB.Common.DB;

using SQLite;

using System.Collections.Generic;
using System.Linq;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities.Properties;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities
{
    public class LocationHumidityManager : BaseLocalChangesModelManager<LocationHumidity>, IFarmContextModelManager<LocationHumidity>
    {
        /// <summary>
        /// Supplies SelectedFarm, which every query and CRUD call reads afresh rather than storing
        /// once, so switching farms takes effect on the next call.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public LocationHumidityManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            PluginType = "ProductionsCore";
            UiPluginType = "ProductionsCore";
            ResourceType = "locations/humidities";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // Only the time-based properties need the farm time zone helper.
            return new List<IObjProperty>
            {
                new IdProperty<LocationHumidity>(),
                new ActivityTickProperty(mFarmTimeZoneHelper),
                new HumidityProperty(),
                new LocationIdProperty(),
                new SourceTypeProperty(),
                new SensorPlacementProperty(),
                new ModifiedTimeProperty<LocationHumidity>(mFarmTimeZoneHelper),
                new CreatedTimeProperty<LocationHumidity>(mFarmTimeZoneHelper)
            };
        }

        #region ----- Query -----
        public TableQuery<LocationHumidity> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Orders newest reading first; the query stays unexecuted so callers can add paging or
            // filters.
            return GetAllQuery(readableDb).
                Where(x => x.FarmId == mAppSettings.SelectedFarm).
                OrderByDescending(x => x.ActivityTick);
        }
        public List<LocationHumidity> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId, long startTick, long endTick)
        {
            // Both bounds are inclusive: with startTick 100 and endTick 200, readings at 100, 150
            // and 200 are returned, newest first. Unlike the farm query, rows are not limited to
            // the selected farm.
            return GetAllQuery(readableDb).
                Where(x => x.LocationId == locationId && x.ActivityTick >= startTick && x.ActivityTick <= endTick).
                OrderByDescending(x => x.ActivityTick).
                ToList();
        }        
        /// <summary>
        /// Same filter and ordering as GetDataByTickRange, but returned as a deferred query.
        /// </summary>
        public TableQuery<LocationHumidity> GetDataQueryByTickRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            return GetAllQuery(readableDb).
                Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick).
                OrderByDescending(x => x.ActivityTick);
        }
        public List<LocationHumidity> GetDataByTickRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            return GetAllQuery(readableDb).
                Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick).
                OrderByDescending(x => x.ActivityTick).
                ToList();
        }
        #endregion

        #region ----- CRUD -----
        /// <summary>
        /// Each wrapper passes SelectedFarm as the farm id to the base operation and returns its
        /// change info.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, LocationHumidity model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<LocationHumidity> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }
        /// <summary>
        /// Batch form: makes one base call for the whole id list and returns the change info list
        /// it produces.
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }
        /// <summary>
        /// Removes every humidity row of the given farm from both connections and returns the
        /// combined count; for example, 3 local rows plus 5 merged rows gives 8. It works on the
        /// tables directly, so no MasterChangeInfo is produced.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<LocationHumidity>().Delete(x => x.FarmId == contextId)
                    +
                    writableDb.MergedDb.Connection.Table<LocationHumidity>().Delete(x => x.FarmId == contextId);
        }
        #endregion
    }
}
