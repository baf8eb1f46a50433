/*
 * Base for model managers that reads a model table by id or query through the Db connection of a
 * unit of work, clears that table, and builds property lists bound to one model. Subclasses supply
 * GetPropertyList, and the typed and bound lists are derived from it. Binding sets Obj on whatever
 * instances GetPropertyList returns, so shared instances stay bound to the last model passed in.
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
    public abstract class BaseModelManager<TModel> : IModelManager<TModel>, ITypeObjectPropModelManager<TModel> where TModel : class, IModel, new()
    {
        /// <summary>
        /// Statuses treated as not yet synced when merging local changes.
        /// </summary>
        protected static readonly int[] UnsyncStatus = { (int)ChangesStatus.Pending, (int)ChangesStatus.Failed };

        /// <summary>
        /// Kept protected so subclasses can call NotifyHasWork after recording a change.
        /// </summary>
        protected ISyncService mDataSyncService;
        protected IDatabaseService mDbService;

        /// <summary>
        /// Together with ResourceType, copied onto each change record that subclasses write; left
        /// null unless a subclass sets them.
        /// </summary>
        protected string PluginType { get; set; }
        protected string UiPluginType { get; set; }

        protected string ResourceType { get; set; }


        protected BaseModelManager(ISyncService dataSyncService, IDatabaseService dbService)
        {
            this.mDataSyncService = dataSyncService;
            this.mDbService = dbService;
        }

        public virtual TableQuery<TModel> GetAllQuery(DatabaseUnitOfWork readableDb)
        {
            // Plain managers read only Db; local-changes managers override this to read MergedDb.
            return readableDb.Db.Connection.Table<TModel>();
        }

        public virtual TModel GetData(DatabaseUnitOfWork readableDb, string id)
        {
            // Find returns null when no row has the id.
            return readableDb.Db.Connection.Find<TModel>(id);
        }

        public virtual TModel GetData(string id)
        {
            // The unit of work is disposed on return, after Find has run.
            using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
            {
                return readableDb.Db.Connection.Find<TModel>(id);
            }
        }

        public virtual int DeleteAll(DatabaseUnitOfWork writableDb)
        {
            // Returns the deleted row count; only Db is cleared, not a merged copy.
            return writableDb.Db.Connection.DeleteAll<TModel>();
        }

        public List<IObjProperty> GetPropertyListAndInit(TModel model)
        {
            // The cast only changes the element type; the list holds the same bound objects.
            return GetConcretePropertyListAndInit(model).Cast<IObjProperty>().ToList();
        }

        public abstract List<IObjProperty> GetPropertyList();

        public List<BaseObjProperty<TModel>> GetConcretePropertyList()
        {
            // Throws InvalidCastException if GetPropertyList returns an entry that is not a
            // BaseObjProperty of TModel.
            return GetPropertyList().Cast<BaseObjProperty<TModel>>().ToList();
        }

        public List<BaseObjProperty<TModel>> GetConcretePropertyListAndInit(TModel model)
        {
            List<BaseObjProperty<TModel>> propertyList = GetConcretePropertyList();
            foreach (BaseObjProperty<TModel> property in propertyList)
            {
                // Each property is bound to the model and initialized so its value reflects that
                // model.
                property.Obj = model;
                property.Initialize();
            }

            return propertyList;
        }
    }
}
