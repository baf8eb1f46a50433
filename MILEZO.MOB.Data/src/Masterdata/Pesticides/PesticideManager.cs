using SQLite;
using System.Linq;
using System.Collections.Generic;
using MOB.Common.DB;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Pesticides.Property;

namespace MILEZO.MOB.Data.Masterdata.Pesticides
{
    public class PesticideManager
        : BaseLocalChangesModelManager<Pesticide>, IFarmContextModelManager<Pesticide>
    {
        /// <summary>
        /// The selected farm is read from here on every call, so a change of farm takes effect
        /// without rebuilding the manager.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmManager mFarmManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public PesticideManager(ISyncService dataSyncService, IDatabaseService dbService, FarmManager farmManager
            , FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmManager = farmManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            // PluginType, UiPluginType and ResourceType identify this manager; ResourceType must
            // match the resource id used by PesticideApiManager.
            PluginType = "MasterDataCore";
            UiPluginType = "MasterDataCore";
            ResourceType = "masterdata/pesticides";
        }

        /// <summary>
        /// Returns a list of all pesticide properties.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            // Timestamps are listed last; both are read-only and hidden.
            return new List<IObjProperty>
            {
                new IdProperty(),
                new NameProperty(),
                new FarmIdProperty(mFarmManager),
                new DescriptionProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        /// <summary>
        /// Only records whose FarmId equals the currently selected farm are returned; if no farm is
        /// selected, nothing matches.
        /// </summary>
        public TableQuery<Pesticide> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The farm is compared inside the query, so the value current at query time is used.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Creates a [Pesticide] by [ObjProperty] and adds it to the insert database.
        /// For changes to take effect, CommitTransaction() must be called at a later invokation.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            // The farm is always taken from the settings, never from the properties, so a record
            // is created only under the selected farm.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Creates a [Pesticide] and adds it to the insert database.
        /// For changes to take effect, CommitTransaction() must be called at a later invokation.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Pesticide model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// Creates a list of [Pesticide] and adds it to the insert database.
        /// For changes to take effect, CommitTransaction() must be called at a later invokation.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Pesticide> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Updates a [Pesticide] in the update database by using [ObjProperty], or create a new one if it does not exist.
        /// For changes to take effect, CommitTransaction() must be called at a later invokation.
        /// </summary>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            // The farm context comes from the settings, so a record of another farm is not matched
            // by this call.
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Delete a [Pesticide] in the database by its id. If it is not in the database, it is ignored.
        /// For changes to take effect, CommitTransaction() must be called at a later invokation.
        /// </summary>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            // Deletion is scoped to the selected farm, so an id that belongs to another farm is
            // not removed.
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// Delete a list of [Pesticide] in the database by its ids. If it is not in the database, it is ignored.
        /// For changes to take effect, CommitTransaction() must be called at a later invokation.
        /// </summary>
        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Removes every pesticide of the given farm from both connections and returns the combined
        /// count. Unlike the other methods, it takes the farm from contextId and not from the
        /// settings.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            int cnt = 0;

            // Both Db and MergedDb must be cleared; clearing only one would leave rows of that
            // farm in the other.
            cnt += writableDb.Db.Connection.Table<Pesticide>().Delete(x => x.FarmId == contextId);
            cnt += writableDb.MergedDb.Connection.Table<Pesticide>().Delete(x => x.FarmId == contextId);
            return cnt;
        }
    }
}
