/*
 * Syncs feed-consumption records for one farm between the server API and the local database,
 * following the same pattern as the egg-weight sync. GetUpdatedData passes the shared sync routine
 * a parameter filtered to the farm, the response-to-model converter and a fetch delegate bound to
 * the caller's cancellation token. Its callback applies server deletions to local storage through
 * the model manager, then applies updates. Conversions in both directions defer to extension
 * methods.
 */
using System.Threading.Tasks;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public class LayerCommercialFeedConsumptionApiManager :
        BaseResourceApiManager<LayerCommercialFeedConsumption, LayerCommercialFeedConsumptionResponseData, LayerCommercialFeedConsumptionRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public LayerCommercialFeedConsumptionApiManager(
            LayerCommercialFeedConsumptionApi api,
            LayerCommercialFeedConsumptionManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "layercommercial/feedconsumptions")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            return GetUpdatedDataAction(ResourceId, farmId,
                    new DailyInputGetObjsParam(){FarmId = farmId},
                    ToModel,
                    (config, param) => mApi.Get(param, config, ct),
                    null,
                    (deletedModels, updatedModels, writableDb, apiResult) =>
                    {
                        mModelManager.DeleteLocalData(writableDb, deletedModels);
                        mModelManager.UpdateLocalData(writableDb, updatedModels);
                    });
        }

        protected override LayerCommercialFeedConsumption ToModel(LayerCommercialFeedConsumptionResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override LayerCommercialFeedConsumptionRequestData ToApiModel(LayerCommercialFeedConsumption model)
        {
            return model.ToApiModel();
        }
    }
}
