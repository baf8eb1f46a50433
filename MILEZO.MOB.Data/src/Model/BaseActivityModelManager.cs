/*
 * Extends the local-changes manager for farm-scoped activity records so that each rewrite of the
 * merged database also rebuilds the matching ActivityLog rows. The BySelectedFarm helpers take the
 * farm id from application settings and pass it to the base Create, Update and Delete, which
 * journal the change and then call the UpdateLocalData overrides here. Each override first lets
 * the base refresh the merged model rows, then deletes the logs for the affected ids and
 * regenerates them through the subclass's CreateLogFromModel. Subclasses set Category, because the
 * bulk log wipe only removes logs whose CategoryType equals it.
 */
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using SQLite;

namespace MILEZO.MOB.Data.Model
{
    public abstract class BaseActivityModelManager<TModel> : BaseLocalChangesModelManager<TModel>, IFarmContextModelManager<TModel> where TModel : class, IFarmModel, new()
    {
        protected readonly ApplicationSettings mAppSettings;
        protected readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        /// <summary>
        /// Subclasses turn one model into any number of log rows; the helpers below insert whatever
        /// list comes back.
        /// </summary>
        public abstract List<ActivityLog> CreateLogFromModel(TModel model);

        protected ActivityCategory Category { get; set; }

        protected BaseActivityModelManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings, FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
        }

        public TableQuery<TModel> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Built on GetAllQuery, so it reads MergedDb, where pending local edits are already
            // applied.
            return GetAllQuery(readableDb).Where(x => x.FarmId == this.mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return this.Create(writableDb, this.mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, TModel model)
        {
            return this.Create(writableDb, this.mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            return this.Create(writableDb, this.mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return this.Update(writableDb, this.mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return this.Delete(writableDb, this.mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return this.Delete(writableDb, this.mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Does the same rebuild as the base version rather than calling it, then also replaces
        /// every log of this manager's Category.
        /// </summary>
        public override void UpdateAllLocalData(DatabaseUnitOfWork writableDb)
        {
            List<TModel> models = writableDb.Db.Connection.Table<TModel>().ToList();

            // The merged table is emptied before the merge so rows removed by a pending Delete do
            // not survive.
            writableDb.MergedDb.Connection.DeleteAll<TModel>();
            MergeAllLocalChanges(writableDb, models);

            if (models.Any())
            {
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }

            // Only logs with this Category are removed, so logs written by other activity managers
            // in the same table stay.
            DeleteAllLog(writableDb);
            CreateLogsByModels(writableDb, models);
        }

        public override void DeleteLocalData(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            base.DeleteLocalData(writableDb, models);

            // Runs after the base has removed the model rows from both databases.
            this.DeleteLogsByModels(writableDb, models);
        }

        public override void UpdateLocalData(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            base.UpdateLocalData(writableDb, models);

            // Delete-then-create means a model that now yields fewer log entries than before
            // leaves no old rows behind.
            this.DeleteLogsByModels(writableDb, models);
            this.CreateLogsByModels(writableDb, models);
        }

        public override TModel UpdateLocalData(DatabaseUnitOfWork writableDb, string id)
        {
            TModel model = base.UpdateLocalData(writableDb, id);

            // Logs are removed even when the base returns null (the object is gone after the
            // merge), and none are recreated in that case.
            this.DeleteLogByModelId(writableDb, id);

            if (model != null)
            {
                this.CreateLogByModel(writableDb, model);
            }

            return model;
        }

        protected List<ActivityLog> GetLogsByModelId(DatabaseUnitOfWork readableDb, string modelId)
        {
            // Matches on ObjId only, with no Category filter.
            return readableDb.MergedDb.Connection.Table<ActivityLog>().Where(i => i.ObjId == modelId).ToList();
        }

        protected void DeleteAllLog(DatabaseUnitOfWork writableDb)
        {
            var logs = writableDb.MergedDb.Connection.Table<ActivityLog>().Where(i => i.CategoryType == (int)this.Category).ToList();
            writableDb.MergedDb.Connection.DeleteAll(logs);
        }

        protected void DeleteLogsByModels(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            foreach (TModel model in models)
            {
                DeleteLogByModelId(writableDb, model.Id);
            }
        }

        protected void DeleteLogByModelId(DatabaseUnitOfWork writableDb, string modelId)
        {
            List<ActivityLog> logs = GetLogsByModelId(writableDb, modelId);
            if (logs.Any())
            {
                writableDb.MergedDb.Connection.DeleteAll(logs);
            }
        }

        protected void CreateLogsByModels(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            List<ActivityLog> logs = new List<ActivityLog>();
            foreach (TModel model in models)
            {
                logs.AddRange(this.CreateLogFromModel(model));
            }

            // An empty list inserts nothing; the true argument runs the insert in one transaction.
            writableDb.MergedDb.Connection.InsertAll(logs, true);
        }

        protected void CreateLogByModel(DatabaseUnitOfWork writableDb, TModel model)
        {
            List<ActivityLog> logs = this.CreateLogFromModel(model);
            foreach (ActivityLog log in logs)
            {
                // InsertOrReplace means a log whose primary key already exists overwrites it
                // instead of failing.
                writableDb.MergedDb.Connection.InsertOrReplace(log);
            }
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Removes rows for the given farm from both Db and MergedDb and returns the sum, e.g.
            // 3 base rows plus 4 merged rows returns 7.
            int intDeletedRows = writableDb.Db.Connection.Table<TModel>().Delete(x => x.FarmId == contextId);
            int intDeletedRowsInMerged = writableDb.MergedDb.Connection.Table<TModel>().Delete(x => x.FarmId == contextId);

            return (intDeletedRows + intDeletedRowsInMerged);
        }
    }
}
