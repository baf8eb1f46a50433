using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Model
{
    public abstract partial class BaseLocalChangesModelManager<TModel>
    {
        /// <summary>
        /// Change records of this manager's plugin and resource type whose status is one of the
        /// given ones, oldest first, so they can be replayed in the order they were made.
        /// </summary>
        /// <param name="readableDb">The readable database.</param>
        /// <param name="statuses">ChangesStatus values as ints.</param>
        /// <param name="contextId">Farm Id or Org Id; null for every context.</param>
        protected List<MasterChangeInfo> GetMasterChangeInfoListByStatus(DatabaseUnitOfWork readableDb, int[] statuses, string contextId)
        {
            string pluginType = this.PluginType;
            string resourceType = this.ResourceType;

            var query = readableDb.Db.Connection.Table<MasterChangeInfo>()
                .Where(x => x.PluginType == pluginType && x.ResourceType == resourceType && statuses.Contains(x.Status));
            if (contextId != null)
            {
                query = query.Where(x => x.ContextId == contextId);
            }

            return query.OrderBy(x => x.CreatedTicks).ToList();
        }

        /// <summary>
        /// Merge the unsynced local changes of one object into the given model. A pending create
        /// can produce a model where there was none, and a pending delete sets it to null.
        /// </summary>
        /// <param name="readableDb">The readable database.</param>
        /// <param name="id">The object id.</param>
        /// <param name="model">The synced model, or null; receives the merged model.</param>
        protected virtual void MergeLocalChanges(DatabaseUnitOfWork readableDb, string id, ref TModel model)
        {
            // A batch create lists several object ids joined by ';' on one change record.
            List<MasterChangeInfo> changeInfoList = GetMasterChangeInfoListByStatus(readableDb, UnsyncStatus, null)
                .Where(x => x.ObjectId == id || (x.ObjectId != null && x.ObjectId.Split(';').Contains(id)))
                .ToList();
            foreach (MasterChangeInfo changeInfo in changeInfoList)
            {
                List<DetailChangeInfo> changePropertyList = GetDetailChanges(readableDb, changeInfo.Id, id);

                switch ((ChangesSubType)changeInfo.SubType)
                {
                    case ChangesSubType.Create:
                        model = PopulateModelFromChanges(changeInfo, changePropertyList);
                        model.Id = id;
                        break;
                    case ChangesSubType.Update:
                        if (model != null)
                        {
                            UpdateObjFromProperties(changePropertyList, ref model);
                        }
                        break;
                    case ChangesSubType.Delete:
                        model = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Merge the unsynced batch change whose record lists the given object ids (joined by ';')
        /// into the models, one model per id.
        /// </summary>
        /// <param name="writableDb">The writable database.</param>
        /// <param name="models">The models to be filled with the merged data.</param>
        /// <param name="objectIds">The object ids as stored on the change record.</param>
        protected virtual void MergeLocalChangesWithSingleMasterChangeInfo(DatabaseUnitOfWork writableDb, List<TModel> models, string objectIds)
        {
            List<MasterChangeInfo> changeInfoList = GetMasterChangeInfoListByStatus(writableDb, UnsyncStatus, null)
                .Where(x => x.ObjectId == objectIds)
                .ToList();
            foreach (MasterChangeInfo changeInfo in changeInfoList)
            {
                foreach (string objId in objectIds.Split(';'))
                {
                    List<DetailChangeInfo> changePropertyList = GetDetailChanges(writableDb, changeInfo.Id, objId);

                    switch ((ChangesSubType)changeInfo.SubType)
                    {
                        case ChangesSubType.Create:
                            TModel modelCreated = PopulateModelFromChanges(changeInfo, changePropertyList);
                            modelCreated.Id = objId;

                            models.RemoveAll(m => m.Id == objId);
                            models.Add(modelCreated);
                            break;
                        case ChangesSubType.Update:
                            TModel existingModel = models.Find(o => o.Id == objId);
                            if (existingModel != null)
                            {
                                UpdateObjFromProperties(changePropertyList, ref existingModel);
                            }
                            break;
                        case ChangesSubType.Delete:
                            models.RemoveAll(o => o.Id == objId);
                            break;
                    }
                }
            }
        }
    }
}
