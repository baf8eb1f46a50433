/*
 * Sync controller that only downloads: SyncChangesFromServer passes the context id and token to
 * PermissionApiManager.GetUpdatedData and returns its MilezoEventArgs. The push, post-sync and
 * changed-property overrides do nothing or return null. The injected PermissionApiManager is the
 * only field.
 */
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    public class PermissionMeSyncChangesController : BaseSyncChangesController
    {
        private readonly PermissionApiManager mApiManager;

        public PermissionMeSyncChangesController(PermissionApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Returns the api manager's result unchanged; failures and cancellation propagate.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // Nothing is uploaded; returns null rather than a task.
            return null;
        }

        public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
        {
        }

        public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changeInfo)
        {
            return null;
        }
    }
}
