/*
 * Manages locally stored farm hardware issues scoped to the selected farm, in the same way
 * FarmAlarmManager does for alarms. The constructor keeps the settings and the time zone helper,
 * and GetPropertyList hands that helper to each date-time property. Every BySelectedFarm method
 * forwards to the base Create, Update or Delete with ApplicationSettings.SelectedFarm as the
 * context id, so it acts on whichever farm is selected when it is called. DeleteAllByContext
 * removes rows directly from both connections for any given farm id.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues
{
    public class FarmHardwareIssueManager : BaseLocalChangesModelManager<FarmHardwareIssue>, IFarmContextModelManager<FarmHardwareIssue>
    {
        /// <summary>
        /// Read on every scoped call for the current SelectedFarm.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public FarmHardwareIssueManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            PluginType = "ActivityLogCore";
            UiPluginType = "ActivityLogCore";
            ResourceType = "farms/hardwareissues";
        }

        #region Overrides of ModelManager<FarmHardwareIssue>

        /// <summary>
        /// Builds a new list with new property instances on every call; only the time zone helper
        /// instance is shared between them.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>()
            {
                new Property.ActivityTickProperty(mFarmTimeZoneHelper),
                new Property.IdProperty(),
                new Property.FarmIdProperty(),
                new Property.DescriptionProperty(),
                new Property.CreatedTimeProperty(mFarmTimeZoneHelper),
                new Property.ModifiedTimeProperty(mFarmTimeZoneHelper)
            };
        }
        #endregion

        #region Implementation of IFarmContextModelManager<FarmHardwareIssue>

        public TableQuery<FarmHardwareIssue> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Narrows the base query to rows whose FarmId equals the selected farm, so changing
            // the selected farm changes what this returns.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, FarmHardwareIssue model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }
        /// <summary>
        /// This list overload returns a single MasterChangeInfo for the whole batch, whereas the
        /// list overload of DeleteBySelectedFarm returns a list.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<FarmHardwareIssue> models)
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

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes matching rows from the Db and MergedDb connections directly rather than
            // through the base Delete methods, and returns no change info; the result is the sum
            // of rows removed, e.g. 4 from Db plus 0 from MergedDb gives 4.
            return writableDb.Db.Connection.Table<FarmHardwareIssue>().Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<FarmHardwareIssue>().Delete(x => x.FarmId == contextId);
        }
        #endregion
    }
}
