/*
 * Binds the duck broiler dead-bird record to the shared resource sync base by supplying its API
 * manager and model manager, and pulls server-side changes through the API manager alone.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.DuckBroiler.DailyInputs
{
    public class DuckBroilerDeadBirdSyncChangesController : BaseResourceSyncChangesController<DuckBroilerDeadBird, DuckBroilerDeadBirdResponseData, DuckBroilerDeadBirdRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        /// <summary>
        /// Stores both managers in fields inherited from the base class; the override below depends
        /// on mApiManager holding this exact API manager type.
        /// </summary>
        public DuckBroilerDeadBirdSyncChangesController(DuckBroilerDeadBirdApiManager apiManager, DuckBroilerDeadBirdManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as DuckBroilerDeadBirdApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
