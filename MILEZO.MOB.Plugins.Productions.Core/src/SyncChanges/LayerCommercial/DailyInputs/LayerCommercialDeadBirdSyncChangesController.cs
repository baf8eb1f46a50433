/*
 * Pulls dead-bird daily input changes for a context from the server. It binds the generic resource
 * sync base to the dead-bird model, response and request types and the daily input query type, and
 * hands the fetch to the dead-bird API manager.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.DailyInputs
{
    public class LayerCommercialDeadBirdSyncChangesController : BaseResourceSyncChangesController<LayerCommercialDeadBird, LayerCommercialDeadBirdResponseData,
                                                                                                  LayerCommercialDeadBirdRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public LayerCommercialDeadBirdSyncChangesController(LayerCommercialDeadBirdApiManager apiManager,
                                                            LayerCommercialDeadBirdManager modelManager)
        {
            mApiManager   = apiManager;
            mModelManager = modelManager;
        }


        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The as-cast gets back the concrete manager stored by the constructor, so the result
            // of GetUpdatedData goes to the caller unchanged.
            return await (mApiManager as LayerCommercialDeadBirdApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
