/*
 * One-way sync controller: SyncChangesFromServer forwards the context id and token to
 * OrganizationUserApiManager.GetUpdatedData and returns its MilezoEventArgs. Pushing changes,
 * post-sync work and listing changed properties are all no-ops that return nothing or null. Its
 * one field, the api manager, is set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Security;
using MILEZO.MOB.Data.Sync.Controller;
using MILEZO.MOB.Data.Sync.Model.Table;
using SimpleInjector;
using MOB.Common.DB;
using MILEZO.MOB.Data.Property;
using System.Net.Http;
using MILEZO.MOB.Data.OrganizationUsers;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.SyncChanges
{
    public class OrganizationUserSyncChangesController : BaseSyncChangesController
    {
        private readonly OrganizationUserApiManager mApiManager;

        public OrganizationUserSyncChangesController(OrganizationUserApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Awaits the fetch and returns its result as is; exceptions and cancellation are not
            // caught here.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // No upload is built; changesInfo and changeList are ignored and null is returned.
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
