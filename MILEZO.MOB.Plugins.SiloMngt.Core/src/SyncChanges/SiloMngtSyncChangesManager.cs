using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Silo.Activities;
using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using MILEZO.MOB.Api.Silo.Activities.Disinfections;
using MILEZO.MOB.Api.Silo.Activities.FeedDeliveries;
using MILEZO.MOB.Api.Silo.Activities.FillLevels;
using MILEZO.MOB.Api.Silo.Activities.Maintenances;
using MILEZO.MOB.Api.Silo.SiloLocations;
using MILEZO.MOB.Api.Silo.Silos;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.FeedDeliveries;
using MILEZO.MOB.Data.Silos.Activities.FillLevels;
using MILEZO.MOB.Data.Silos.Activities.Maintenances;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges;
using MOB.Common.DB;
using SimpleInjector;
using System.Net.Http.Headers;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.SyncChanges {
    /// <summary>
    /// this class will manage all the sync changes consist of the resource objects defined in this plugin
    /// 
    /// Default Processing for Adding New Resource:
    /// 
    ///        1) if the resource objID is not existing in the local table then Add new (detect orphan based on parent objID and return partial list to trigger insert of missing parent)
    ///        2) if the resource objID is existing in the local table then Update if the ModifiedDate based on device datetime is more than before
    ///        3) if the resource status is deleted than delete it from local table
    /// 
    /// </summary>
    public class SiloMngtSyncChangesManager : BaseSyncChangesManager {

        /// <summary>
        /// Each resource id registered here should have a matching case in DeleteResourceData.
        /// Otherwise wiping that resource silently deletes nothing and reports 0 rows.
        /// </summary>
        public SiloMngtSyncChangesManager(Container container) : base(container) {
            // track new model resource

            //======
            // Silo
            AddFarmResource("silos", typeof(SiloSyncChangesController));
            // Silos and silo locations are registered before the activity resources, which belong
            // to silos.
            AddFarmResource("silolocations", typeof(SiloLocationSyncChangesController));

            //========
            // Silo Activities
            AddFarmResource("silos/feeddeliveries", typeof(SiloFeedDeliveryActivitySyncChangesController));
            // The activity ids share the "silos/" prefix and must match the case labels in
            // DeleteResourceData exactly, because the switch uses plain string equality.
            AddFarmResource("silos/filllevels", typeof(SiloFillLevelActivitySyncChangesController));
            AddFarmResource("silos/cleanings", typeof(SiloCleaningActivitySyncChangesController));
            AddFarmResource("silos/disinfections", typeof(SiloDisinfectionActivitySyncChangesController));
            AddFarmResource("silos/maintenances", typeof(SiloMaintenanceActivitySyncChangesController));
        }

        /// <summary>
        /// Wipes all local rows for one resource id inside the caller's writable unit of work and
        /// returns the number of rows removed. An unknown or null resourceId matches no case and
        /// returns 0.
        /// </summary>
        protected override int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId) {
            int rowsAffected = 0;

            switch (resourceId) {
                // This id is accepted but removes nothing, so it always contributes 0 rows.
                case "silos/logs":
                    break;
                case "silos":
                    // Managers are resolved only for the resource being wiped, so the other
                    // managers are never constructed.
                    SiloManager siloManager = mContainer.GetInstance<SiloManager>();
                    rowsAffected += siloManager.DeleteAll(writableDb);
                    break;
                case "silolocations":
                    SiloLocationManager siloLocationManager = mContainer.GetInstance<SiloLocationManager>();
                    rowsAffected += siloLocationManager.DeleteAll(writableDb);
                    break;
                case "silos/feeddeliveries":
                    // Only the delivery rows are deleted here. The silo data that was derived from
                    // them is not recalculated by this step.
                    SiloFeedDeliveryManager siloFeedDeliveryManager = mContainer.GetInstance<SiloFeedDeliveryManager>();
                    rowsAffected += siloFeedDeliveryManager.DeleteAll(writableDb);
                    break;
                case "silos/filllevels":
                    SiloFillLevelManager fillLevelManager = mContainer.GetInstance<SiloFillLevelManager>();
                    rowsAffected += fillLevelManager.DeleteAll(writableDb);
                    break;
                case "silos/cleanings":
                    SiloCleaningManager cleaningManager = mContainer.GetInstance<SiloCleaningManager>();
                    rowsAffected += cleaningManager.DeleteAll(writableDb);
                    break;
                case "silos/disinfections":
                    SiloDisinfectionManager disinfectionManager = mContainer.GetInstance<SiloDisinfectionManager>();
                    rowsAffected += disinfectionManager.DeleteAll(writableDb);
                    break;
                case "silos/maintenances":
                    SiloMaintenanceManager maintenanceManager= mContainer.GetInstance<SiloMaintenanceManager>();
                    rowsAffected += maintenanceManager.DeleteAll(writableDb);
                    break;
            }

            // Each call clears at most one table, so this is that single table's DeleteAll count,
            // or 0.
            return rowsAffected;
        }
    }
}
