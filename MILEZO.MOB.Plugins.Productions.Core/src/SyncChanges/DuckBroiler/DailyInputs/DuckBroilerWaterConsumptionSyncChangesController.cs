/*
 * Supplies the duck broiler water consumption types and managers to the resource sync base, using
 * the same daily-input parameter type as the other duck broiler daily-input controllers. Fetching
 * server changes is left to the API manager.
 */
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Sync.Controller;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.SyncChanges.DuckBroiler.DailyInputs
{
    public class DuckBroilerWaterConsumptionSyncChangesController : BaseResourceSyncChangesController<DuckBroilerWaterConsumption, DuckBroilerWaterConsumptionResponseData, DuckBroilerWaterConsumptionRequestData, Api.Productions.DailyInputGetObjsParam>
    {
        public DuckBroilerWaterConsumptionSyncChangesController(DuckBroilerWaterConsumptionApiManager apiManager, DuckBroilerWaterConsumptionManager modelManager)
        {
            mApiManager = apiManager;
            mModelManager = modelManager;
        }

        /// <summary>
        /// The result and any exception come straight from GetUpdatedData; this method does not
        /// write to the model manager.
        /// </summary>
        public async override Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            return await (mApiManager as DuckBroilerWaterConsumptionApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
