using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Alarms;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Alarms.Core.SyncChanges
{
    /// <summary>
    /// Syncs the "alarms" resource; unlike timestamped resources it always fetches the full current
    /// alarm set.
    /// </summary>
    public class AlarmInfoSyncChangesController :
        BaseResourceSyncChangesController<AlarmInfo, AlarmResponseData, AlarmRequestData, GetFarmObjsParam>
    {
        public AlarmInfoSyncChangesController(AlarmInfoManager modelManager, AlarmInfoApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        /// <summary>
        /// No timestamp is passed, so every sync replaces the context's alarms with what the server
        /// returns.
        /// </summary>
        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // Alarm data doesn't need timestamp
            // just old data will be replaced if user is online fetching the data

            return await ((AlarmInfoApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
