/*
 * Fetches updated CurveWaterValue data by passing the context id and cancellation token to
 * CurveWaterValueApiManager.GetUpdatedData and returning its MilezoEventArgs. The upload,
 * post-sync and changed-property overrides do nothing or return null. The class keeps one field,
 * the api manager injected by the constructor.
 */
using MILEZO.MOB.Data.CurveProfiles.WaterValues;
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
    public class CurveWaterValueSyncChangesController : BaseSyncChangesController
    {
        private readonly CurveWaterValueApiManager mApiManager;

        public CurveWaterValueSyncChangesController(CurveWaterValueApiManager apiManager)
        {
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Awaits and returns the result directly; exceptions and cancellation from the fetch
            // propagate.
            return await mApiManager.GetUpdatedData(contextId, ct);
        }

        protected override Task<MilezoEventArgs> SyncChangesToServerAction(MasterChangeInfo changesInfo, List<DetailChangeInfo> changeList, CancellationToken ct)
        {
            // Nothing is sent to the server; returns null in place of a task.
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
