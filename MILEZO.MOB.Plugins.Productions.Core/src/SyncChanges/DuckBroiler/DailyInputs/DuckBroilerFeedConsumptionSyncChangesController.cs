/*
 * Plugs duck broiler feed consumption into the generic resource sync base, typed by the model,
 * response, request and daily-input parameter classes. The constructor fills the inherited manager
 * fields, and the server pull hands the context id and token to the API manager.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.DuckBroiler.DailyInputs
{
    public class DuckBroilerFeedConsumptionSyncChangesController : BaseResourceSyncChangesController<MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions.DuckBroilerFeedConsumption, DuckBroilerFeedConsumptionResponseData, DuckBroilerFeedConsumptionRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public DuckBroilerFeedConsumptionSyncChangesController(DuckBroilerFeedConsumptionApiManager apiManager, DuckBroilerFeedConsumptionManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// The `as` cast gives null if mApiManager was replaced with another type, so the call
        /// would then throw NullReferenceException rather than return.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as DuckBroilerFeedConsumptionApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
