/*
 * Connects layer commercial water consumption to the resource sync base with the daily-input
 * parameter type. Both managers come in through the constructor, and pulling server changes is a
 * single awaited call on the API manager.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.LayerCommercial.DailyInputs
{
    public class LayerCommercialWaterConsumptionSyncChangesController : BaseResourceSyncChangesController<LayerCommercialWaterConsumption, LayerCommercialWaterConsumptionResponseData, LayerCommercialWaterConsumptionRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public LayerCommercialWaterConsumptionSyncChangesController(LayerCommercialWaterConsumptionApiManager apiManager, LayerCommercialWaterConsumptionManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// Passes contextId and ct straight to GetUpdatedData; if mApiManager were not a
        /// LayerCommercialWaterConsumptionApiManager, the `as` cast would give null and the call
        /// would throw NullReferenceException.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as LayerCommercialWaterConsumptionApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
