/*
 * Synchronises layer commercial weight samples for one farm between the server and the local
 * database. GetUpdatedData passes the base sync routine a farm-only query, an API fetch delegate,
 * the response converter and a callback that runs deletions and then updates against the writable
 * database supplied to it. The overrides forward to the weight extension converters, which hold
 * all field mapping.
 */
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;

using MOB.Common.DB;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights
{
    public class LayerCommercialWeightApiManager :
        BaseResourceApiManager<LayerCommercialWeight, LayerCommercialWeightResponseData,
        LayerCommercialWeightRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialWeightApiManager(
            LayerCommercialWeightApi api,
            LayerCommercialWeightManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/weights")
        {
        }

        /// <summary>
        /// Only the fetch delegate sees the token, so among the arguments given to the base,
        /// cancelling reaches the API call alone.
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

        protected override LayerCommercialWeight ToModel(
            LayerCommercialWeightResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// Forwards to the request extension, which leaves SourceType and the obsolete
        /// MeasurementType out of the request.
        /// </summary>
        protected override LayerCommercialWeightRequestData ToApiModel(LayerCommercialWeight model)
        {
            return model.ToApiModel();
        }
    }
}
