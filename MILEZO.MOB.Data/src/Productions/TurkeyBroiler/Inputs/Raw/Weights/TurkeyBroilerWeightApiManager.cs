/*
 * Synchronises turkey broiler weights for one farm through the base resource API manager.
 * GetUpdatedData filters by farm. It gives the base a lambda that calls the weights API with the
 * base's config and the caller's token, plus a callback that writes the returned deleted and
 * updated models to the local store. ToModel and ToApiModel forward to the extension mappers.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Productions;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public class TurkeyBroilerWeightApiManager : BaseResourceApiManager<TurkeyBroilerWeight, TurkeyBroilerWeightResponseData, TurkeyBroilerWeightRequestData, DailyInputGetObjsParam>,
        IFarmSyncApiManager
    {
        public TurkeyBroilerWeightApiManager(TurkeyBroilerWeightApi api, TurkeyBroilerWeightManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/weights")
        {
        }

        /// <summary>
        /// Only the farm id is set on the query parameters; other filters keep their defaults.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new DailyInputGetObjsParam
            {
                FarmId = farmId,
            };

            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, getObjsParam) =>
            {
                return mApi.Get(getObjsParam, config, ct);
            }, null,
            (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                // Deletes run before updates, and both use the writable database handle the base
                // supplies for this sync.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override TurkeyBroilerWeight ToModel(TurkeyBroilerWeightResponseData responseData)
        {
            return responseData.ToModel();
        }
        protected override TurkeyBroilerWeightRequestData ToApiModel(TurkeyBroilerWeight model)
        {
            return model.ToApiModel();
        }
    }
}
