/*
 * Delegates server pulls to FarmMemberApiManager.GetUpdatedData with the caller's context id and
 * token and returns the resulting MilezoEventArgs. No changes are pushed: the upload and
 * changed-property overrides return null and PostSyncChangesAction is empty. The constructor sets
 * the only field, the api manager.
 */
using MILEZO.MOB.Data.Farms.Members;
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
    public class FarmMemberSyncChangesController : BaseSyncChangesController
    {
        private readonly FarmMemberApiManager mApiManager;

        public FarmMemberSyncChangesController(FarmMemberApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Result is returned unchanged; exceptions and cancellation are not handled here.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // Returns null without building a task; changeList is not read.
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
