/*
 * Pull-only sync controller: SyncChangesFromServer passes the context id and token to the injected
 * CurveFeedApiManager and returns its MilezoEventArgs, while the push, post-sync and
 * changed-property overrides do no work. The api manager, set once in the constructor, is the
 * class's only field.
 */
using MILEZO.MOB.Data.CurveProfiles.Feeds;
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
    public class CurveFeedSyncChangesController : BaseSyncChangesController
    {
        private readonly CurveFeedApiManager mApiManager;

        public CurveFeedSyncChangesController(CurveFeedApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Awaits GetUpdatedData and returns its result unchanged; with no try/catch here,
            // cancellation and exceptions reach the caller.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // Sends nothing; returns null rather than a task.
            return null;
        }

        public override void PostSyncChangesAction(DatabaseUnitOfWork writableDb, MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList)
        {
        }

        public override List<IObjProperty> GetPropertyWithChangedData(DatabaseUnitOfWork readableDb, MasterChangeInfo changesInfo)
        {
            return null;
        }
    }
}
