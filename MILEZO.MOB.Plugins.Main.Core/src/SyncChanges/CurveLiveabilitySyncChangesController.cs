/*
 * Sync controller for CurveLiveability that works in one direction only: SyncChangesFromServer
 * calls CurveLiveabilityApiManager.GetUpdatedData with the context id and token and returns the
 * outcome. The push, post-sync and changed-property overrides do nothing or return null. The
 * constructor stores the api manager in the sole readonly field.
 */
using MILEZO.MOB.Data.CurveProfiles.Liveabilities;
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
    public class CurveLiveabilitySyncChangesController : BaseSyncChangesController
    {
        private readonly CurveLiveabilityApiManager mApiManager;

        public CurveLiveabilitySyncChangesController(CurveLiveabilityApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Passes both arguments through; exceptions and cancellation from the api manager are
            // not caught here.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // Returns null instead of a task; no local changes are sent.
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
