/*
 * Pull-only sync controller backed by FMSupplierApiManager: SyncChangesFromServer asks it for
 * updated data using the cancellation token alone, and returns its MilezoEventArgs. The push,
 * post-sync and changed-property overrides do nothing or return null. The api manager is injected
 * once and is the sole field.
 */
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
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
    public class FMSupplierSyncChangesController : BaseSyncChangesController
    {
        private readonly FMSupplierApiManager mApiManager;

        public FMSupplierSyncChangesController(FMSupplierApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // contextId is not passed on; the fetch depends only on ct, so every context id yields
            // the same call.
            return await mApiManager.GetUpdatedData(ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // No upload; returns null rather than a task.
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
