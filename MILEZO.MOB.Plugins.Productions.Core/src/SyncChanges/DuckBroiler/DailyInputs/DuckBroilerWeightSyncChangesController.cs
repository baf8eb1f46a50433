/*
 * Ties duck broiler weight records into the sync base, storing the weight API manager and weight
 * model manager for the inherited logic.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.DuckBroiler.DailyInputs
{
    public class DuckBroilerWeightSyncChangesController : BaseResourceSyncChangesController<DuckBroilerWeight, DuckBroilerWeightResponseData, DuckBroilerWeightRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public DuckBroilerWeightSyncChangesController(DuckBroilerWeightApiManager apiManager, DuckBroilerWeightManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Downcasts the stored API manager so GetUpdatedData can be called on the weight-specific
        /// type, passing contextId and ct straight through.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as DuckBroilerWeightApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
