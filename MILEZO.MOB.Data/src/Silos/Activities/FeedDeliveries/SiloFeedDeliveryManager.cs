using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries
{
    /// <inheritdoc />
    public class SiloFeedDeliveryManager : BaseLocalChangesModelManager<SiloFeedDelivery>,
        IFarmContextModelManager<SiloFeedDelivery>, IModelManager<SiloFeedDelivery>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly ComponentManager mComponentManager;
        private readonly FeedSupplierManager mFeedSupplierManager;
        private readonly SiloManager mSiloManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
  
        public SiloFeedDeliveryManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            ComponentManager componentManager,
            FeedSupplierManager feedSupplierManager,
            SiloManager siloManager,
            FarmTimeZoneHelper farmTimeZoneHelper
        ) : base(
            dataSyncService, 
            dbService)
        {
            mAppSettings = appSettings;
            mComponentManager = componentManager;
            mFeedSupplierManager = feedSupplierManager;
            mSiloManager = siloManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            
            // PluginType, UiPluginType and ResourceType are set after the fields so that the base
            // class sees them once construction finishes; ResourceType "silos/feeddeliveries"
            // names this entity's resource path.
            PluginType = "SiloCore";
            UiPluginType = "SiloCore";
            ResourceType = "silos/feeddeliveries";
        }

        public override System.Collections.Generic.List<IObjProperty> GetPropertyList()
        {
            // Builds a fresh set of editable properties on each call, in display order. Each
            // property takes the manager or settings it needs to check or show its value.
            return new System.Collections.Generic.List<IObjProperty>
            {
                new ActivityTickProperty(mFarmTimeZoneHelper),
                new IdProperty(),
                new SiloIdProperty(mSiloManager),
                new ComponentIdProperty(mComponentManager),
                new FeedSupplierIdProperty(mFeedSupplierManager),
                new AmountProperty(mAppSettings),
                new SupplyNoProperty(),
                new CreatedTimeProperty(mFarmTimeZoneHelper),
                new ModifiedTimeProperty(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Returns a SQLite query that can be further filtered and sorted
        /// </summary>
        /// <param name="readableDb">Database.</param>
        /// <returns>TableQuery for SiloFeedDelivery.</returns>
        public TableQuery<SiloFeedDelivery> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // Filters on the farm selected at the moment the query is built, so a later change of
            // farm is not picked up by an already built query.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Returns a SQLite query that can be further filtered and sorted
        /// </summary>
        /// <param name="readableDb">Database.</param>
        /// <param name="siloId">Id of the silo.</param>
        /// <returns>TableQuery for SiloFeedDelivery.</returns>
        public TableQuery<SiloFeedDelivery> GetAllFeedDeliveryBySiloId(DatabaseUnitOfWork readableDb, string siloId)
        {
            // Newest deliveries come first, matching the order UpdateSilo uses to choose the
            // silo's current component.
            return GetAllQuery(readableDb)
                .Where(x => x.SiloId == siloId)
                   .OrderByDescending(x => x.ActivityTick);
        }

        /// <inheritdoc />
        public override MasterChangeInfo Create(DatabaseUnitOfWork writableDb, string contextId, string objId,
            System.Collections.Generic.List<IObjProperty> propertyList)
        {
            // The base create must run first so the new delivery is in the database before the
            // silo's latest delivery is looked up.
            var rtn = base.Create(writableDb, contextId, objId, propertyList);

            // Now update silo
            var newData = GetData(writableDb, objId);

            // Runs after the base create so the new delivery can become the silo's current
            // component when its ActivityTick is the newest.
            UpdateSilo(writableDb, newData.SiloId);

            return rtn;
        }

        /// <inheritdoc />
        public override MasterChangeInfo Update(DatabaseUnitOfWork writableDb, string contextId, string objId,
            System.Collections.Generic.List<IObjProperty> propertyList)
        {
            // Save first, then read back, so UpdateSilo sees the changed ActivityTick or
            // ComponentId.
            var rtn = base.Update(writableDb, contextId, objId, propertyList);

            // Now update silo
            // The object id is the feed delivery id, hence we have to look for the silo id within the feed delivery.
            var newData = GetData(writableDb, objId);

            // Only the silo the delivery points to now is refreshed. If the update moved the
            // delivery to another silo, the previous silo is not recalculated here.
            UpdateSilo(writableDb, newData.SiloId);

            return rtn;
        }

        /// <inheritdoc />
        public override MasterChangeInfo Delete(DatabaseUnitOfWork writableDb, string contextId, string objId)
        {
            // Keep track of silo id
            var deleteData = GetData(writableDb, objId);

            var rtn = base.Delete(writableDb, contextId, objId);

               // Runs after the delete so the removed delivery no longer counts; if none remain,
               // the silo's component is cleared.
               UpdateSilo(writableDb, deleteData.SiloId);

            return rtn;
        }

        /// <summary>
        /// When a feed delivery has been created or updated, we need to take into account that the feed delivery
        /// also has a component Id, and it is linked to a silo. We shall find the current most updated component id for
        /// a particular silo, and update the silo accordingly. 
        /// </summary>
        /// <param name="writableDb">Database object to perform changes on.</param>
        /// <param name="siloId">Id of the silo.</param>
        private void UpdateSilo(DatabaseUnitOfWork writableDb, string siloId)
        {
            // Find most updated component of silo
            var rtnComponent = writableDb.MergedDb.Connection.Table<SiloFeedDelivery>()
                                         .OrderByDescending(x => x.ActivityTick).FirstOrDefault(x => x.SiloId == siloId);

            if (rtnComponent != null)
            {
                // Now get the actual silo and save corresponding data
                var data = mSiloManager.GetData(writableDb, siloId);

                if (data != null)
                {
                    data.ComponentId = rtnComponent.ComponentId;

                    // InsertOrReplace writes the whole silo row back, not only ComponentId.
                    writableDb.MergedDb.Connection.InsertOrReplace(data);
                }
            }
            else
            {
                // Else there's no component delivery left and we shall set silo's most updated component to empty / reset it
                var data = mSiloManager.GetData(writableDb, siloId);

                if (data != null)
                {
                    data.ComponentId = string.Empty;

                    writableDb.MergedDb.Connection.InsertOrReplace(data);
                }
            }
        }

        #region Managing Data for Selected Farm

        /// <summary>
        /// Create entities in the databases for the selected farm if any data has changed for the specified set of
        /// properties. 
        /// </summary>
        /// <param name="writableDb">Database.</param>
        /// <param name="objId">Id of object to change.</param>
        /// <param name="propertyList">List of properties to be changed.</param>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            System.Collections.Generic.List<IObjProperty> propertyList)
        {
            // These wrappers fill in the selected farm as the context id; they fail the same way
            // as the base calls when the id or data is missing.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Create entities in the databases for the selected farm if any data has changed for the specified set of
        /// properties. 
        /// </summary>
        /// <param name="writableDb">Database.</param>
        /// <param name="model">Model with data to be created.</param>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, SiloFeedDelivery model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// Create entities in the databases for the selected farm if any data has changed for the specified list of
        /// data.
        /// </summary>
        /// <param name="writableDb">Database.</param>
        /// <param name="models">Models with data to be created.</param>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, System.Collections.Generic.List<SiloFeedDelivery> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        /// <summary>
        /// Update entities in the databases for the selected farm if any data has changed for the specified set of
        /// properties. 
        /// </summary>
        /// <param name="writableDb">Database.</param>
        /// <param name="objId">Id of object to change.</param>
        /// <param name="propertyList">List of properties to be changed.</param>
        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            System.Collections.Generic.List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Delete entity in the databases for the selected farm if any data has changed for the specified set of properties.
        /// </summary>
        /// <param name="writableDb">Database.</param>
        /// <param name="objId">Id of object to change.</param>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        /// <summary>
        /// Delete entities in the databases for the selected farm if any data has changed for the specified set of properties.
        /// </summary>
        /// <param name="writableDb">Database.</param>
        /// <param name="objIdList">Ids of objects to change.</param>
        public System.Collections.Generic.List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb,
            System.Collections.Generic.List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }
        #endregion
        
        /// <summary>
        /// Deletes all entities for a specific farm.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Deletes rows from both the plain and the merged database, and the returned count
            // adds the two, so one delivery in both is counted twice.
            var count = writableDb.Db.Connection.Table<SiloFeedDelivery>().Delete(x => x.FarmId == contextId);

            count += writableDb.MergedDb.Connection.Table<SiloFeedDelivery>().Delete(x => x.FarmId == contextId);
            return count;
        }
    }
}
