/*
 * Registers the five location activity resources of the houses plugin, each as a resource id
 * paired with its sync controller type. When asked, it clears stored data for one resource and
 * context. The inherited mContainer resolves each activity's data manager at deletion time.
 */
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Sync.Controller;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Houses.Core.SyncChanges
{
    public class HousesSyncChangesManager : BaseSyncChangesManager
    {
        public HousesSyncChangesManager(Container container) : base(container)
        {
            // Each id here must match a case label in DeleteResourceData exactly, including the
            // singular emergencypowersupplytest; a mismatch makes deletion for that resource
            // return 0 without any error.
            AddFarmResource("locations/cleanings", typeof(HouseCleaningSyncChangesController), false);
            AddFarmResource("locations/cleaningdrinkingsystems", typeof(CleaningDrinkingSystemSyncChangesController), false);
            AddFarmResource("locations/disinfections", typeof(DisinfectionSyncChangesController), false);
            AddFarmResource("locations/emergencypowersupplytest", typeof(EmergencyPowerSupplyTestSyncChangesController), false);
            AddFarmResource("locations/pestcontrols", typeof(PestControlSyncChangesController), false);
        }

        /// <summary>
        /// Hands contextId and the caller's writable unit of work to the one activity manager whose
        /// id matches, and returns that manager's DeleteAllByContext count. Only one case runs, so
        /// the count is never a sum over several managers.
        /// </summary>
        protected override int DeleteResourceData(global::MOB.Common.DB.DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int count = 0;
            switch (resourceId)
            {
                // Log records are matched but nothing is deleted, so this id returns 0, as does
                // any id with no case.
                case "locations/logs":
                    break;
                case "locations/cleanings":
                    {
                        LocationCleaningManager manager = mContainer.GetInstance<LocationCleaningManager>();
                        count += manager.DeleteAllByContext(writableDb, contextId);
                    }
                    break;
                case "locations/cleaningdrinkingsystems":
                    {
                        LocationCleaningDrinkingSystemManager manager = mContainer.GetInstance<LocationCleaningDrinkingSystemManager>();
                        count += manager.DeleteAllByContext(writableDb, contextId);
                    }
                    break;
                case "locations/disinfections":
                    {
                        LocationDisinfectionManager manager = mContainer.GetInstance<LocationDisinfectionManager>();
                        count += manager.DeleteAllByContext(writableDb, contextId);
                    }
                    break;
                case "locations/emergencypowersupplytest":
                    {
                        LocationEmergencyPowerSupplyTestManager manager = mContainer.GetInstance<LocationEmergencyPowerSupplyTestManager>();
                        count += manager.DeleteAllByContext(writableDb, contextId);
                    }
                    break;
                case "locations/pestcontrols":
                    {
                        LocationPestControlManager manager = mContainer.GetInstance<LocationPestControlManager>();
                        count += manager.DeleteAllByContext(writableDb, contextId);
                    }
                    break;
            }

            return count;
        }
    }
}
