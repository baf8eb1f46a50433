/*
 * Keeps a farm's layer commercial water consumption entries in step with the server.
 * GetUpdatedData gives the base class a query holding just the farm id, a delegate that calls the
 * API with the config the base supplies, the converter from response to local model, and a
 * callback that applies deletions and then updates to the local store using the writable database
 * it is handed. ToModel and ToApiModel delegate to the extension methods, where all field mapping
 * lives.
 */
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;

using MOB.Common.DB;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public class LayerCommercialWaterConsumptionApiManager :
        BaseResourceApiManager<LayerCommercialWaterConsumption, LayerCommercialWaterConsumptionResponseData,
        LayerCommercialWaterConsumptionRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialWaterConsumptionApiManager(
            LayerCommercialWaterConsumptionApi api,
            LayerCommercialWaterConsumptionManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/waterconsumptions")
        {
        }

        /// <summary>
        /// The token is captured only by the fetch delegate, so cancellation affects the API
        /// request and nothing else passed to the base.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var getObjsParam = new DailyInputGetObjsParam { FarmId = farmId };

            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                getObjsParam,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Local model changed actions are executed within the MOB transaction.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        /// <summary>
        /// Passed as a method group to the base call above, so response parsing during sync goes
        /// through here.
        /// </summary>
        protected override LayerCommercialWaterConsumption ToModel(
            LayerCommercialWaterConsumptionResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialWaterConsumptionRequestData ToApiModel(LayerCommercialWaterConsumption model)
        {
            return model.ToApiModel();
        }
    }
}
