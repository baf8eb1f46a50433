/*
 * Manages locally stored visit records scoped to the farm selected in application settings. Each
 * BySelectedFarm method passes mAppSettings.SelectedFarm to the base Create, Update or Delete, so
 * the farm in use is the one selected when the call happens. GetPropertyList builds the editable
 * property set, with the date properties sharing one time zone helper. DeleteAllByContext clears
 * one farm's visits from both the regular and merged databases.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SQLite;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Farms.Activities.Visits.Property;

namespace MILEZO.MOB.Data.Farms.Activities.Visits
{
    public class FarmVisitManager : BaseLocalChangesModelManager<FarmVisit>, IFarmContextModelManager<FarmVisit>
    {
        /// <summary>
        /// Read on every call, so a change of selected farm affects all later queries and writes.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public FarmVisitManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;

            mFarmTimeZoneHelper = farmTimeZoneHelper;

            // Set after the base constructor returns, so these values are not visible while the
            // base constructor runs.
            PluginType = "ActivityLogCore";
            UiPluginType = "ActivityLogCore";
            ResourceType = "farms/visits";
        }

        /// <summary>
        /// Returns new instances on each call, so the activity date limit is recalculated whenever
        /// a list is built. The three date properties share mFarmTimeZoneHelper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
               new ActivityTickProperty(mFarmTimeZoneHelper),
               new IdProperty(),
               new FarmIdProperty(),
               new DescriptionProperty(),
               new CreatedTimeProperty(mFarmTimeZoneHelper),
               new ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }

        /// <summary>
        /// Filters the base all-records query to the selected farm. The result is still an
        /// unexecuted sqlite-net TableQuery that callers can refine further.
        /// </summary>
        public TableQuery<FarmVisit> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        #region Local Data CRUD

        /// <summary>
        /// The Create overloads accept an id with property values, a single model, or a list of
        /// models, and all of them use the selected farm.
        /// </summary>
        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, FarmVisit model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public Sync.Model.Table.MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<FarmVisit> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Update and the Delete overloads pass the current selected farm as their farm argument to
        /// the base methods.
        /// </summary>
        public Sync.Model.Table.MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public Sync.Model.Table.MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<Sync.Model.Table.MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Removes the given farm's visits directly from both connections, skipping the base Delete
        /// and its change records. The counts are summed; for example, 4 rows in Db and 1 in
        /// MergedDb return 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<FarmVisit>().Delete(x => x.FarmId == contextId) + writableDb.MergedDb.Connection.Table<FarmVisit>().Delete(x => x.FarmId == contextId);
        }

        #endregion
    }
}
