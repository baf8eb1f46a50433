/*
 * Registers the farm-scoped "alarms" resource with its sync-changes controller. When that
 * resource's data must be deleted, it removes all alarms of the given context through the alarm
 * manager and returns how many were deleted. Any other resource id deletes nothing and returns 0.
 */
using SimpleInjector;
using MOB.Common.DB;
using MILEZO.MOB.Api.Alarms;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Alarms.Core.SyncChanges
{
    public class AlarmSyncChangesManager : BaseSyncChangesManager
    {
        public AlarmSyncChangesManager(Container container)
            : base(container)
        {
            AddFarmResource("alarms", typeof(AlarmInfoSyncChangesController), false);
        }

        protected override int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId, string resourceId)
        {
            int count = 0;

            switch (resourceId)
            {
                case "alarms":
                    var manager = mContainer.GetInstance<AlarmInfoManager>();
                    count += manager.DeleteAllByContext(writableDb, contextId);
                    break;
            }

            return count;
        }
    }
}
