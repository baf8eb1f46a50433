/*
 * Pulls egg-weight daily input changes for a context from the server. It binds the generic
 * resource sync base to the egg-weight model, response and request types and the daily input query
 * type, and hands the fetch to the egg-weight API manager.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.DailyInputs
{
    public class LayerCommercialEggWeightSyncChangesController : BaseResourceSyncChangesController<LayerCommercialEggWeight, LayerCommercialEggWeightResponseData,
                                                                                                   LayerCommercialEggWeightRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public LayerCommercialEggWeightSyncChangesController(LayerCommercialEggWeightApiManager apiManager,
                                                             LayerCommercialEggWeightManager modelManager)
        {
            mApiManager   = apiManager;
            mModelManager = modelManager;
        }


        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as-cast gets back the concrete manager stored by the constructor, so the result
            // of GetUpdatedData goes to the caller unchanged, as it does in the other daily input
            // controllers.
            return await (mApiManager as LayerCommercialEggWeightApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
