/*
 * Pulls egg-count daily input changes for a context from the server. It binds the generic resource
 * sync base to the egg-count model, response and request types and the daily input query type, and
 * hands the fetch to the egg-count API manager.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.DailyInputs
{
    public class LayerCommercialEggCountSyncChangesController : BaseResourceSyncChangesController<LayerCommercialEggCount, LayerCommercialEggCountResponseData,
                                                                                                   LayerCommercialEggCountRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public LayerCommercialEggCountSyncChangesController(LayerCommercialEggCountApiManager apiManager,
                                                            LayerCommercialEggCountManager modelManager)
        {
            mApiManager   = apiManager;
            mModelManager = modelManager;
        }


        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as-cast gets back the concrete manager stored by the constructor, so the result
            // of GetUpdatedData goes to the caller unchanged.
            return await (mApiManager as LayerCommercialEggCountApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
