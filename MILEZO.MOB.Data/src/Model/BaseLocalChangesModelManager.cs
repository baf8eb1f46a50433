/*
 * Keeps two copies of each model table: Db holds the base rows and the change journal
 * (MasterChangeInfo headers with DetailChangeInfo property values), and MergedDb holds what the
 * app reads, the base rows with unsynced changes replayed over them. Create, Update and Delete
 * write a journal entry with Pending status, re-merge the affected ids into MergedDb through
 * UpdateLocalData or UpdateAllLocalDataWithSingleMasterChangeInfo, and then notify the sync
 * service. GetData and GetAllQuery read MergedDb, while GetAllUnsyncQuery returns the Db table.
 * The refresh steps are virtual so subclasses can add work after them.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.Model
{
    public abstract partial class BaseLocalChangesModelManager<TModel> : BaseModelManager<TModel>, ILocalChangesModelManager where TModel : class, IModel, new()
    {

        protected BaseLocalChangesModelManager(ISyncService dataSyncService, IDatabaseService dbService) : base(dataSyncService, dbService)
        {
        }

        /// <summary>
        /// Reads every base row, empties the merged table, replays unsynced changes on the
        /// in-memory list, then bulk inserts the result in one transaction.
        /// </summary>
        public virtual void UpdateAllLocalData(DatabaseUnitOfWork writableDb)
        {
            List<TModel> list = writableDb.Db.Connection.Table<TModel>().ToList();

            writableDb.MergedDb.Connection.DeleteAll<TModel>();
            MergeAllLocalChanges(writableDb, list);

            if (list.Count > 0)
            {
                writableDb.MergedDb.Connection.InsertAll(list, true);
            }
        }

        /// <summary>
        /// Removes the rows from both databases directly, with no journal entry and no sync
        /// notification.
        /// </summary>
        public virtual void DeleteLocalData(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            writableDb.Db.Connection.DeleteAll(models);
            writableDb.MergedDb.Connection.DeleteAll(models);
        }

        public virtual void UpdateLocalData(DatabaseUnitOfWork writableDb, List<TModel> models)
        {
            // Deleting first clears merged rows for models that a pending Delete will drop from
            // the list.
            writableDb.MergedDb.Connection.DeleteAll(models);

            // The list is changed in place, so the caller sees the merged result afterwards.
            MergeAllLocalChanges(writableDb, models);

            if (models.Count > 0)
            {
                // A second delete covers models that pending Create entries added to the list, so
                // InsertAll does not clash with existing keys.
                writableDb.MergedDb.Connection.DeleteAll(models);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }

        public virtual void UpdateAllLocalDataWithSingleMasterChangeInfo(DatabaseUnitOfWork writableDb, List<TModel> models, string objectIds)
        {
            writableDb.MergedDb.Connection.DeleteAll(models);

            // Same three steps as the list UpdateLocalData, but the merge uses
            // MergeLocalChangesWithSingleMasterChangeInfo with the joined id string that the batch
            // Create built.
            MergeLocalChangesWithSingleMasterChangeInfo(writableDb, models, objectIds);

            if (models.Count > 0)
            {
                writableDb.MergedDb.Connection.DeleteAll(models);
                writableDb.MergedDb.Connection.InsertAll(models, true);
            }
        }

        public virtual TModel UpdateLocalData(DatabaseUnitOfWork writableDb, string id)
        {
            // Find returns null when the object exists only as a pending Create; the merge then
            // builds it through the ref parameter.
            TModel model = writableDb.Db.Connection.Find<TModel>(id);

            MergeLocalChanges(writableDb, id, ref model);

            if (model != null)
            {
                writableDb.MergedDb.Connection.InsertOrReplace(model);
            }
            else
            {
                // A null after merging (e.g. a pending Delete) removes the object from MergedDb.
                writableDb.MergedDb.Connection.Delete<TModel>(id);
            }

            return model;
        }

        /// <summary>
        /// Merge unsynced local changes into the given models.
        /// </summary>
        /// <param name="readableDb">The readable database.</param>
        /// <param name="models">The model to be filled with the merged data.</param>
        /// <param name="contextId">Farm Id or Org Id</param>
        protected virtual void MergeAllLocalChanges(DatabaseUnitOfWork readableDb, List<TModel> models, string contextId = null)
        {
            // Statuses Pending and Failed both count as pending, so failed changes still show
            // locally.
            List<MasterChangeInfo> changeInfoList = GetMasterChangeInfoListByStatus(readableDb, UnsyncStatus, contextId);
            foreach (MasterChangeInfo changeInfo in changeInfoList)
            {
                List<DetailChangeInfo> changePropertyList = GetDetailChanges(readableDb, changeInfo.Id);

                switch ((ChangesSubType)changeInfo.SubType)
                {
                    case ChangesSubType.Create:
                        // A batch Create stores ids joined by ';', so "a;b" yields two models,
                        // each built only from the detail rows whose ObjId matches; a null
                        // ObjectId yields one model with a null Id.
                        string[] createdIds = changeInfo.ObjectId?.Split(';') ?? new string[] { null };
                        foreach (string createdId in createdIds)
                        {
                            TModel modelCreated = PopulateModelFromChanges(changeInfo, changePropertyList.Where(p => p.ObjId == createdId).ToList());
                            // new TModel() may assign its own id, as BaseModel's constructor does,
                            // so the journal id is written back to keep ids stable.
                            modelCreated.Id = createdId;

                            // Delete old data and add this model to the list.
                            models.RemoveAll(m => m.Id == modelCreated.Id);
                            models.Add(modelCreated);
                        }
                        break;
                    case ChangesSubType.Update:
                        // An Update compares the whole ObjectId and is skipped when that id is not
                        // in the list.
                        TModel existingModel = models.Find(o => o.Id == changeInfo.ObjectId);
                        if (existingModel != null)
                        {
                            UpdateObjFromProperties(changePropertyList, ref existingModel);
                        }
                        break;
                    case ChangesSubType.Delete:
                        models.RemoveAll(o => o.Id == changeInfo.ObjectId);
                        break;
                }
            }
        }

        /// <summary>
        /// Get table query of the entire model data
        /// </summary>
        /// <param name="readableDb">The readable database.</param>
        /// <returns>TableQuery of the entire model data.</returns>
        public TableQuery<TModel> GetAllUnsyncQuery(DatabaseUnitOfWork readableDb)
        {
            return readableDb.Db.Connection.Table<TModel>();
        }

        public override TModel GetData(DatabaseUnitOfWork readableDb, string id)
        {
            return readableDb.MergedDb.Connection.Find<TModel>(id);
        }

        public override TableQuery<TModel> GetAllQuery(DatabaseUnitOfWork readableDb)
        {
            return readableDb.MergedDb.Connection.Table<TModel>();
        }

        public override TModel GetData(string id)
        {
            using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
            {
                return readableDb.MergedDb.Connection.Find<TModel>(id);
            }
        }

        public MasterChangeInfo Create(DatabaseUnitOfWork writableDb, string contextId, List<TModel> models)
        {
            MasterChangeInfo result = new MasterChangeInfo();

            if (models != null)
            {
                // One change id covers the whole batch: a detail row set per model and a single
                // master entry. With null models an unsaved empty MasterChangeInfo is returned and
                // sync is not notified.
                string id = (System.Guid.NewGuid()).ToString();

                foreach (var model in models)
                {
                    List<IObjProperty> propertyList = GetPropertyListAndInit(model);
                    AddDetailChanges(writableDb, id, model.Id, propertyList);
                }

                // E.g. ids "a" and "b" give "a;b", which MergeAllLocalChanges splits back into two
                // creates.
                string allObjectIds = string.Join(";", models.Select(p => p.Id));
                result = AddChangesInfo(writableDb, id, (int)ChangesSubType.Create, contextId, allObjectIds);

                UpdateAllLocalDataWithSingleMasterChangeInfo(writableDb, models, allObjectIds);

                this.mDataSyncService.NotifyHasWork();
            }
            return result;
        }

        public MasterChangeInfo Create(DatabaseUnitOfWork writableDb, string contextId, TModel model)
        {
            if (model != null)
            {
                // A null model writes nothing and returns null.
                List<IObjProperty> propertyList = GetPropertyListAndInit(model);
                return this.Create(writableDb, contextId, model.Id, propertyList);
            }

            return null;
        }

        public virtual MasterChangeInfo Create(DatabaseUnitOfWork writableDb, string contextId, string objId, List<IObjProperty> propertyList)
        {
            string id = (System.Guid.NewGuid()).ToString();
            // Detail rows and the master entry go into Db before UpdateLocalData because the merge
            // reads them back from there.
            AddDetailChanges(writableDb, id, objId, propertyList);
            MasterChangeInfo changesInfo = AddChangesInfo(writableDb, id, (int)ChangesSubType.Create, contextId, objId);

            UpdateLocalData(writableDb, objId);

            this.mDataSyncService.NotifyHasWork();

            return changesInfo;
        }

        public virtual MasterChangeInfo Update(DatabaseUnitOfWork writableDb, string contextId, string objId, List<IObjProperty> propertyList)
        {
            // An empty property list writes nothing and returns null, so callers must allow for
            // null.
            if (propertyList.Count > 0)
            {
                string id = (System.Guid.NewGuid()).ToString();
                AddDetailChanges(writableDb, id, objId, propertyList);
                MasterChangeInfo changesInfo = AddChangesInfo(writableDb, id, (int)ChangesSubType.Update, contextId, objId);

                UpdateLocalData(writableDb, objId);

                this.mDataSyncService.NotifyHasWork();

                return changesInfo;
            }

            return null;
        }

        public List<MasterChangeInfo> Delete(DatabaseUnitOfWork writableDb, string contextId, List<string> objIdList)
        {
            List<MasterChangeInfo> allChangesInfo = new List<MasterChangeInfo>();
            // Each id gets its own master entry and merge; results keep the input order.
            foreach (string objId in objIdList)
            {
                MasterChangeInfo changesInfo = Delete(writableDb, contextId, objId);
                allChangesInfo.Add(changesInfo);
            }

            return allChangesInfo;
        }

        public virtual MasterChangeInfo Delete(DatabaseUnitOfWork writableDb, string contextId, string objId)
        {
            string id = (System.Guid.NewGuid()).ToString();
            // A Delete has no detail rows; the master entry alone makes the merge drop the object.
            MasterChangeInfo changesInfo = AddChangesInfo(writableDb, id, (int)ChangesSubType.Delete, contextId, objId);

            UpdateLocalData(writableDb, objId);

            this.mDataSyncService.NotifyHasWork();

            return changesInfo;
        }

        public List<MasterChangeInfo> GetUnsyncMasterChangeInfoList(DatabaseUnitOfWork readableDb, string contextId = null)
        {
            return GetMasterChangeInfoListByStatus(readableDb, UnsyncStatus, contextId);
        }

        private List<DetailChangeInfo> AddDetailChanges(DatabaseUnitOfWork writableDb, string changeId, string objId, List<IObjProperty> propertyList)
        {
            List<DetailChangeInfo> changeInfoList = new List<DetailChangeInfo>();
            foreach (IObjProperty property in propertyList)
            {
                DetailChangeInfo changesInfo = new DetailChangeInfo
                {
                    ChangeId = changeId,
                    ObjId = objId,
                    PropertyId = property.Metadata.Id,
                    Value = property.Value,
                };
                changeInfoList.Add(changesInfo);
            }

            writableDb.Db.Connection.SaveItems(changeInfoList, false);

            return changeInfoList;
        }

        public List<DetailChangeInfo> GetDetailChanges(DatabaseUnitOfWork readableDb, string changeId)
        {
            return readableDb.Db.Connection.Table<DetailChangeInfo>().Where(x => x.ChangeId == changeId).ToList();
        }

        public List<DetailChangeInfo> GetDetailChanges(DatabaseUnitOfWork readableDb, string changeId, string objId)
        {
            return readableDb.Db.Connection.Table<DetailChangeInfo>().Where(x => x.ChangeId == changeId && x.ObjId == objId).ToList();
        }

        public virtual TModel PopulateModelFromChanges(MasterChangeInfo changeInfo, List<DetailChangeInfo> changePropertyList)
        {
            // The context id becomes FarmId or OrgId depending on which interface the model
            // implements; a model with neither gets no owner.
            TModel obj = new TModel();

            // Set the parent/owner of the model
            if (obj is IFarmModel farmModel)
            {
                farmModel.FarmId = changeInfo.ContextId;
            }
            if (obj is IOrgModel orgModel)
            {
                orgModel.OrgId = changeInfo.ContextId;
            }

            UpdateObjFromProperties(changePropertyList, ref obj);

            return obj;
        }

        protected void UpdateObjFromProperties(List<DetailChangeInfo> changePropertyList, ref TModel obj)
        {
            List<BaseObjProperty<TModel>> propertyList = GetConcretePropertyList();
            foreach (DetailChangeInfo change in changePropertyList)
            {
                // Properties are matched by metadata id; changes with an unknown property id are
                // ignored.
                BaseObjProperty<TModel> property = propertyList.Find(p => p.Metadata.Id == change.PropertyId);
                if (property != null)
                {
                    // Each matched property is bound to this object and initialised before the
                    // value is written through it.
                    property.Obj = obj;
                    property.Initialize();
                    property.Value = change.Value;
                }
            }
        }

        private MasterChangeInfo AddChangesInfo(DatabaseUnitOfWork writableDb, string changeId, int subType, string contextId, string objId)
        {
            // CreatedTicks and LastUpdateTicks share one UTC tick value.
            long currentTimeTicks = System.DateTimeOffset.UtcNow.Ticks;
            MasterChangeInfo changesInfo = new MasterChangeInfo { Id = changeId, PluginType = this.PluginType, UIPluginType = this.UiPluginType, ResourceType = this.ResourceType, SubType = subType, ContextId = contextId, ObjectId = objId, Status = (int)ChangesStatus.Pending, CreatedTicks = currentTimeTicks, LastUpdateTicks = currentTimeTicks };
            writableDb.Db.Connection.Insert(changesInfo);
            return changesInfo;
        }
    }
}
