/*
 * Defines what every per-resource sync controller provides: pulling server changes for a context,
 * pushing one local change, follow-up database work after a push, and listing changed properties
 * for a log. The public virtual SyncChangesToServer forwards straight to the protected abstract
 * SyncChangesToServerAction. Subclasses implement the action, and callers go through the wrapper.
 * ResourceId is assigned by the manager that resolves the controller.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using SimpleInjector;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Sync.Controller
{
    public abstract class BaseSyncChangesController : ISyncChangesController
    {
        public string ResourceId { get; set; }

        protected BaseSyncChangesController()
        {

        }

        public abstract Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct);

        public virtual Task<MilezoEventArgs> SyncChangesToServer(MasterChangeInfo changesInfo,
            List<DetailChangeInfo> detailChangesInfo, CancellationToken ct)
        {
            return SyncChangesToServerAction(changesInfo, detailChangesInfo, ct);
        }

        protected abstract Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct);

        public abstract void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList);


        public abstract List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changesInfo);
    }
}
