using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;
using MOB.Common.Error;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Model
{
    /// <summary>
    /// Every stored model has a string ID.
    /// </summary>
    public interface IModel
    {
        string Id { get; set; }
    }

    /// <summary>
    /// TModel needs a parameterless constructor, which SQLite-net uses to create rows it reads.
    /// </summary>
    public interface IModelManager<TModel> where TModel : class, IModel, new()
    {
        /// <summary>
        /// Returns a deferred SQLite-net query; nothing is read until it is enumerated.
        /// </summary>
        SQLite.TableQuery<TModel> GetAllQuery(DatabaseUnitOfWork readableDb);
        TModel GetData(DatabaseUnitOfWork readableDb, string id);

        /// <summary>
        /// Returns the row count deleted.
        /// </summary>
        int DeleteAll(DatabaseUnitOfWork writableDb);

        /// <summary>
        /// This method returns basic list of IObjProperty.
        /// Use this method when need to get list of basic properties but not require value to be initialized. 
        /// </summary>
        List<Property.IObjProperty> GetPropertyList();

        /// <summary>
        /// This method returns basic list of IObjProperty.
        /// Use this method when need to get list of basic properties and require value to be initialized. 
        /// </summary>
        List<Property.IObjProperty> GetPropertyListAndInit(TModel model);

        /// <summary>
        /// This method returns concrete list of ConcreteObjProperty.
        /// Use this method when need to get list of concrete properties but not require value to be initialized. 
        /// ex. usage of context initialize when having multiple levels of parent to be initialized.
        /// </summary>
        List<Property.BaseObjProperty<TModel>> GetConcretePropertyList();

        /// <summary>
        /// This method returns concrete list of ConcreteObjProperty.
        /// Use this method when need to get list of concrete properties and require value to be initialized. 
        /// ex. usage of context initialize when having multiple levels of parent to be initialized.
        /// </summary>
        List<Property.BaseObjProperty<TModel>> GetConcretePropertyListAndInit(TModel model);
    }

    /// <summary>
    /// Managers whose local data must be updated in bulk.
    /// </summary>
    public interface ILocalChangesModelManager
    {
        void UpdateAllLocalData(DatabaseUnitOfWork writableDb);
    }

    /***************************************************************************************************************/

    public interface IOrgContextModelManager<TModel> where TModel : class, IOrgModel, new()
    {
        /// <summary>
        /// Query limited to the selected organization.
        /// </summary>
        SQLite.TableQuery<TModel> GetDataQueryBySelectedOrg(DatabaseUnitOfWork readableDb);

        /// <summary>
        /// Each create, update or delete returns change info for the sync process.
        /// </summary>
        MasterChangeInfo CreateBySelectedOrg(DatabaseUnitOfWork writableDb, string objId, List<Property.IObjProperty> propertyList);
        MasterChangeInfo CreateBySelectedOrg(DatabaseUnitOfWork writableDb, TModel model);
        MasterChangeInfo CreateBySelectedOrg(DatabaseUnitOfWork writableDb, List<TModel> models);

        MasterChangeInfo UpdateBySelectedOrg(DatabaseUnitOfWork writableDb, string objId, List<Property.IObjProperty> propertyList);

        MasterChangeInfo DeleteBySelectedOrg(DatabaseUnitOfWork writableDb, string objId);
        
        /// <summary>
        /// Delete by selected Organization
        /// </summary>
        /// <returns>List of changes for sync process.</returns>
        List<MasterChangeInfo> DeleteBySelectedOrg(DatabaseUnitOfWork writableDb, List<string> objIdList);

        /// <summary>
        /// Deletes rows for one context ID and returns the count.
        /// </summary>
        int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId);
    }

    /// <summary>
    /// Model owned by an organization.
    /// </summary>
    public interface IOrgModel : IModel
    {
        string OrgId { get; set; }
    }

    /***************************************************************************************************************/

    public interface IFarmContextModelManager<TModel> : IModelManager<TModel> where TModel : class, IFarmModel, new()
    {
        /// <summary>
        /// Query limited to the selected farm.
        /// </summary>
        SQLite.TableQuery<TModel> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb);

        /// <summary>
        /// Each create, update or delete returns change info for sync.
        /// </summary>
        MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<Property.IObjProperty> propertyList);
        MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, TModel model);
        MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<TModel> models);

        MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<Property.IObjProperty> propertyList);

        MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId);

        /// <summary>
        /// Delete by selected farm
        /// </summary>
        /// <returns>List of changes for sync process.</returns>
        List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList);

        /// <summary>
        /// Deletes rows for one farm context and returns the count.
        /// </summary>
        int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId);
    }

    /// <summary>
    /// Model owned by a farm.
    /// </summary>
    public interface IFarmModel : IModel
    {
        string FarmId { get; set; }
    }

    /// <summary>
    /// Model tied to a batch.
    /// </summary>
    public interface IBatchModel : IModel
    {
        string BatchId { get; set; }
    }
}
