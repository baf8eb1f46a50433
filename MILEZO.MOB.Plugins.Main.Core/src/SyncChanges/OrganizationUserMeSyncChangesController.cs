/*
 * Pulls updated data through OrganizationUserMeApiManager, calling GetUpdatedData with the
 * cancellation token only and returning its MilezoEventArgs. The upload, post-sync and
 * changed-property overrides are empty or return null. The api manager from the constructor is the
 * one field.
 */
using MILEZO.MOB.Data.OrganizationUsers;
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
    public class OrganizationUserMeSyncChangesController : BaseSyncChangesController
    {
        private readonly OrganizationUserMeApiManager mApiManager;

        public OrganizationUserMeSyncChangesController(OrganizationUserMeApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The contextId argument is not used; every call issues the same token-only fetch, and
            // its errors propagate.
            return await mApiManager.GetUpdatedData(ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // Sends nothing; null is returned instead of a task.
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
