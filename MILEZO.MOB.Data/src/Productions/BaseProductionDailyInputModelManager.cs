/*
 * Manages the daily production input records of one model type, with reads and writes bound to a
 * farm. Queries start from GetAllQuery and narrow by the farm selected in ApplicationSettings, by
 * location, or by an inclusive ActivityTick range, newest first. The Create, Update and Delete
 * wrappers pass the selected farm as the context to the base manager, so they act on whatever farm
 * the settings hold at call time. DeleteAllByContext removes one farm's rows from both the local
 * and merged databases and returns the total count.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using MOB.Common.Error;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Productions
{
    public abstract class BaseProductionDailyInputModelManager<TModel> : BaseLocalChangesModelManager<TModel>,
        IFarmContextModelManager<TModel>
        where TModel : class, IProductionDailyInputModel, new()
    {
        /// <summary>
        /// Supplies SelectedFarm, which is read on each call, so changing the selected farm changes
        /// the scope of later queries and writes.
        /// </summary>
        protected readonly ApplicationSettings mAppSettings;
        protected readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public BaseProductionDailyInputModelManager(
            IDatabaseService dbService, 
            ISyncService dataSyncService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        /// <summary>
        /// Returns an unexecuted query, so callers can add more clauses before it runs against the
        /// readable database.
        /// </summary>
        public TableQuery<TModel> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Filters by location only, not by the selected farm, and sorts by ActivityTick descending
        /// so the newest entry comes first.
        /// </summary>
        public List<TModel> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId)
        {
            return GetAllQuery(readableDb)
                    .Where(x => x.LocationId == locationId)
                    .OrderByDescending(x => x.ActivityTick)
                    .ToList();
        }

        /// <summary>
        /// Both bounds are inclusive: with fromTick 100 and toTick 200, rows at tick 100 and tick
        /// 200 both match. If fromTick is greater than toTick, no row matches. The query stays
        /// unexecuted so callers can page or refine it.
        /// </summary>
        public TableQuery<TModel> GetDataQueryByTickRange(DatabaseUnitOfWork readableDb,
            string locationId, long fromTick, long toTick)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.LocationId == locationId && x.ActivityTick >= fromTick && x.ActivityTick <= toTick)
                .OrderByDescending(x => x.ActivityTick);
        }

        public List<TModel> GetDataByTickRange(DatabaseUnitOfWork readableDb,
            string locationId, long fromTick, long toTick)
        {
            // Runs the same query as GetDataQueryByTickRange, so the filter and ordering stay
            // identical between the two.
            return GetDataQueryByTickRange(readableDb, locationId, fromTick, toTick).ToList();
        }

        #region override Create, Update, Delete
        /// <summary>
        /// Each overload in this region forwards to the base method, passing
        /// mAppSettings.SelectedFarm as the context id.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<Property.IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, TModel model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<Property.IObjProperty> propertyList)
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
        /// Deletes by the given context id, not the selected farm, so it can clear any farm. The
        /// counts from the two connections are added: 3 rows in Db and 2 in MergedDb return 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            int affectedRows = 0;
            // The local store and the merged store are cleared separately. Clearing only one would
            // leave that farm's rows in the other.
            affectedRows += writableDb.Db.Connection.Table<TModel>().Delete(x => x.FarmId == contextId);
            affectedRows += writableDb.MergedDb.Connection.Table<TModel>().Delete(x => x.FarmId == contextId);

            return affectedRows;
        }
        #endregion
    }
}
