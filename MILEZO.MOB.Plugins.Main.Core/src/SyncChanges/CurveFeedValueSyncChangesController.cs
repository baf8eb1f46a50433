/*
 * Download side of sync for the CurveFeedValue data: SyncChangesFromServer hands the context id
 * and cancellation token to CurveFeedValueApiManager and returns what it yields. The upload,
 * post-sync and changed-property overrides are empty or return null. The api manager, injected
 * through the constructor, is the only field.
 */
using MILEZO.MOB.Data.CurveProfiles.FeedValues;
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
    public class CurveFeedValueSyncChangesController : BaseSyncChangesController
    {
        private readonly CurveFeedValueApiManager mApiManager;

        public CurveFeedValueSyncChangesController(CurveFeedValueApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Result and any exception or cancellation from GetUpdatedData pass through unchanged.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // No upload is made for these records; the method returns null instead of a task.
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
