/*
 * Pull-only sync for CurveProfile data: SyncChangesFromServer delegates to
 * CurveProfileApiManager.GetUpdatedData with the given context id and token and returns its
 * MilezoEventArgs. The overrides for pushing changes, post-sync work and listing changed
 * properties are empty or return null. The api manager set in the constructor is the only field.
 */
using MILEZO.MOB.Data.CurveProfiles;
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
    public class CurveProfileSyncChangesController : BaseSyncChangesController
    {
        private readonly CurveProfileApiManager mApiManager;

        public CurveProfileSyncChangesController(CurveProfileApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Returns the api manager's result untouched; errors are not caught here.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // No upload; null is returned instead of a task.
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
