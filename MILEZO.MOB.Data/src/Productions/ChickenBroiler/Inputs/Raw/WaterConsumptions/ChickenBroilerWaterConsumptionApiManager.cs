/*
 * Links the broiler water consumption API client to the local store during farm sync.
 * GetUpdatedData builds a farm-only query and passes it to the base routine along with a fetch
 * delegate, the ToModel converter and a callback. The callback writes the deleted and updated
 * models back through ChickenBroilerWaterConsumptionManager. ToApiModel handles the outgoing
 * direction. Both conversions use the request and response extension methods for this type.
 */
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    public class ChickenBroilerWaterConsumptionApiManager : BaseResourceApiManager<ChickenBroilerWaterConsumption, ChickenBroilerWaterConsumptionResponseData, ChickenBroilerWaterConsumptionRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// "broiler/waterconsumptions" is the same resource string that
        /// ChickenBroilerWaterConsumptionManager assigns to ResourceType.
        /// </summary>
        public ChickenBroilerWaterConsumptionApiManager(
            ChickenBroilerWaterConsumptionApi api,
            ChickenBroilerWaterConsumptionManager modelManager,
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            IDataChangedNotifier dataChangedNotifier
        ) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "broiler/waterconsumptions")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only FarmId is filled in; any other filter on DailyInputGetObjsParam keeps its
            // default value.
            var param = new DailyInputGetObjsParam()
            {
                FarmId = farmId,
            };

            // The lambda receives the query and a config from the base routine and captures ct, so
            // the API call can be cancelled through the token given to GetUpdatedData.
            return GetUpdatedDataAction(
                ResourceId,
                farmId,
                param,
                ToModel,
                (config, param) => mApi.Get(param, config, ct),
                null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Removals go first, then inserts or updates, all inside the writable database
                    // handle supplied by the base routine.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                }
                );
        }

        #region Overrides of BaseApiManager<ChickenBroilerWaterConsumption,ChickenBroilerWaterConsumptionResponseData,ChickenBroilerWaterConsumptionRequestData>

        protected override ChickenBroilerWaterConsumption ToModel(ChickenBroilerWaterConsumptionResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override ChickenBroilerWaterConsumptionRequestData ToApiModel(ChickenBroilerWaterConsumption model)
        {
            return model.ToApiModel();
        }
        #endregion
    }
}
