/*
 * Maps turkey water consumption records between the local model and the web API shapes, and pulls
 * a farm's changed records into the local database. GetUpdatedData builds a query holding only the
 * farm id, then hands the shared base sync routine a fetch callback and an apply callback for that
 * routine to invoke. The two overrides supply the conversions in each direction.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    /// <summary>
    /// Syncs turkey water readings for a farm between the local database and the
    /// "turkey/waterconsumptions" web resource.
    /// </summary>
    public class TurkeyBroilerWaterConsumptionApiManager : BaseResourceApiManager<TurkeyBroilerWaterConsumption, TurkeyBroilerWaterConsumptionResponseData, TurkeyBroilerWaterConsumptionRequestData, DailyInputGetObjsParam>,
        IFarmSyncApiManager
    {
        public TurkeyBroilerWaterConsumptionApiManager(TurkeyBroilerWaterConsumptionApi api, TurkeyBroilerWaterConsumptionManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/waterconsumptions")
        {
        }

        /// <summary>
        /// Fetches the farm's changed water readings and applies them to the local database,
        /// deletions first.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            // Only the farm id is set; any other filter fields keep their defaults.
            var param = new DailyInputGetObjsParam
            {
                FarmId = farmId,
            };

            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, getObjsParam) =>
            {
                // The cancellation token is captured from GetUpdatedData, so cancelling the sync
                // also covers this request.
                return mApi.Get(getObjsParam, config, ct);
            }, null,
            (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                // Both steps receive the same writable database handle from the base routine.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override TurkeyBroilerWaterConsumption ToModel(TurkeyBroilerWaterConsumptionResponseData responseData)
        {
            // This override is also passed to the base routine as the converter for fetched
            // records.
            return responseData.ToModel();
        }
        protected override TurkeyBroilerWaterConsumptionRequestData ToApiModel(TurkeyBroilerWaterConsumption model)
        {
            return model.ToApiModel();
        }
    }
}
