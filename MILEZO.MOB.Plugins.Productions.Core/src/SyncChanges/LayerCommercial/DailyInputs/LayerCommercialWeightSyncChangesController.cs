/*
 * Ties layer commercial weight records into the resource sync base, giving it the weight API
 * manager, the weight model manager and the daily-input parameter type.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.DailyInputs
{
    public class LayerCommercialWeightSyncChangesController : BaseResourceSyncChangesController<LayerCommercialWeight, LayerCommercialWeightResponseData, LayerCommercialWeightRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public LayerCommercialWeightSyncChangesController(LayerCommercialWeightApiManager apiManager, LayerCommercialWeightManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// The server pull only forwards to GetUpdatedData; its MilezoEventArgs, or any exception
        /// it raises, reaches the caller unchanged.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialWeightApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
