/*
 * Base manager for daily aggregated input rows kept in the local SQLite store. Every query starts
 * from GetAllQuery and narrows it by the selected farm, by location or by a tick window. Methods
 * returning TableQuery leave the query unexecuted, so callers can add filters or ordering; the
 * List variants run it immediately. Subclasses set their plugin and resource types and supply the
 * property list.
 */
using MOB.Common.DB;

using SQLite;

using System.Collections.Generic;
using System.Linq;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.WaterConsumptions;
using MILEZO.MOB.Data.Property.Common;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated
{
    public abstract class BaseProductionDailyAggregatedInputModelManager<TModel> : BaseModelManager<TModel>
        where TModel : class, IProductionAggregatedInputModel, new()
    {
        /// <summary>
        /// Read inside the query lambdas, so the SelectedFarm that applies is the one current when
        /// the query runs, not the one at construction.
        /// </summary>
        protected readonly ApplicationSettings mAppSettings;
        protected readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        public BaseProductionDailyAggregatedInputModelManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }    

        public TableQuery<TModel> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).
                Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }
        /// <summary>
        /// Filters on location only, so rows of every farm with that location id are returned.
        /// </summary>
        public List<TModel> GetDataByLocation(DatabaseUnitOfWork readableDb, string locationId)
        {
            return GetAllQuery(readableDb).
                Where(x => x.LocationId == locationId).
                ToList();
        }
        public List<TModel> GetDataByTick(DatabaseUnitOfWork readableDb, string locationId, long tick)
        {
            // Returns rows whose window contains tick, with both ends inclusive. For example, a
            // row with FromTick 100 and ToTick 200 matches tick 100, 150 or 200, but not 201.
            return GetAllQuery(readableDb).
                Where(x => x.LocationId == locationId && x.FromTick <= tick && x.ToTick >= tick).
                ToList();
        }
        public TableQuery<TModel> GetDataQueryByTick(DatabaseUnitOfWork readableDb, string locationId, long tick)
        {
            return GetAllQuery(readableDb).
                Where(x => x.LocationId == locationId && x.FromTick <= tick && x.ToTick >= tick);
        }
        public List<TModel> GetDataByTickRange(DatabaseUnitOfWork readableDb, string locationId, long fromTick, long toTick)
        {
            // Keeps only rows lying wholly inside fromTick to toTick. With a range of 100 to 300,
            // a row spanning 150 to 250 matches, while rows spanning 50 to 150 or 250 to 350 do
            // not, even though they overlap the range.
            return GetAllQuery(readableDb).
                    Where(x => x.LocationId == locationId && x.FromTick >= fromTick && x.ToTick >= fromTick && x.FromTick <= toTick && x.ToTick <= toTick).
                    ToList();

        }
    }
}
