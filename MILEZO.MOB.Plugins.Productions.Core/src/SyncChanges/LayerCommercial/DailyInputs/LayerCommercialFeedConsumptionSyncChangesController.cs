/*
 * Plugs layer commercial feed consumption into the resource sync base using the daily-input
 * parameter type, the same shape as the duck broiler feed consumption controller. The constructor
 * stores the layer commercial feed managers, and the server pull delegates to the API manager with
 * the given context.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.DailyInputs
{
    public class LayerCommercialFeedConsumptionSyncChangesController : BaseResourceSyncChangesController<LayerCommercialFeedConsumption, LayerCommercialFeedConsumptionResponseData, LayerCommercialFeedConsumptionRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public LayerCommercialFeedConsumptionSyncChangesController(LayerCommercialFeedConsumptionApiManager apiManager, LayerCommercialFeedConsumptionManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Awaits GetUpdatedData on the feed consumption API manager and returns its event args as
        /// they come.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialFeedConsumptionApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
