/*
 * Keeps Location rows in the local database and offers the farm-scoped reads and writes used
 * elsewhere in the data layer. The query methods filter by farm id and sort by Priority. The
 * BySelectedFarm methods read the farm currently selected in ApplicationSettings and pass it as
 * the context to the inherited Create, Update and Delete. GetPropertyList builds the property
 * objects that read and write each Location field, and DeleteAllByContext clears one farm from
 * both the main and the merged database.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Plugins.Main.Location;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Locations
{
    public class LocationManager : BaseLocalChangesModelManager<Location>, IFarmContextModelManager<Location>
    {
        /// <summary>
        /// Source of SelectedFarm, read again on each call rather than cached, so a change of farm
        /// changes the target of later calls.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public LocationManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmManager farmManager, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "locations";
        }

        /// <summary>
        /// Returns a new list of new property objects on every call, in a fixed order.
        /// FarmIdProperty gets the farm manager, and the two time properties get the time zone
        /// helper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new FarmIdProperty(mFarmManager),
                new IdProperty(),
                new LocationTypeProperty(),
                new NameProperty(),
                new ProductionTypeProperty(),
                new EquipmentTypeProperty(),
                new ParentIdProperty(),
                new PriorityProperty(),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
                new CreatedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        public SQLite.TableQuery<Location> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Returns a query that has not yet run, ordered by Priority, so callers can enumerate
            // it or narrow it further.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm).OrderBy(x => x.Priority);
        }

        public SQLite.TableQuery<Location> GetDataQueryByFarm(DatabaseUnitOfWork readableDb, string farmId)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == farmId).OrderBy(x => x.Priority);
        }

        public List<Location> GetDataByProductionType(DatabaseUnitOfWork readableDb, int productionType)
        {
            // Unlike the query methods, this runs the query at once and returns a list, comparing
            // productionType as a plain int.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm && x.ProductionType == productionType).OrderBy(x => x.Priority).ToList();
        }

        public bool IsLocationHasBFNConnect(DatabaseUnitOfWork readableDb, string locationId)
        {
            // Checks every row that GetAllQuery yields, not only rows of the selected farm. It is
            // true when the row with this id has a DeviceId that is neither null nor empty.
            return GetAllQuery(readableDb).Any(p => p.Id == locationId && p.DeviceId != null && p.DeviceId != string.Empty);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Location model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Location> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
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

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes straight from both connections and returns the summed row count; for
            // example, 3 rows in Db and 2 in MergedDb give 5. It produces no MasterChangeInfo,
            // unlike the Delete methods above.
            int deleteRow = writableDb.Db.Connection.Table<Location>().Delete(x => x.FarmId == contextId);
            deleteRow += writableDb.MergedDb.Connection.Table<Location>().Delete(x => x.FarmId == contextId);
            return deleteRow;
        }
    }
}
