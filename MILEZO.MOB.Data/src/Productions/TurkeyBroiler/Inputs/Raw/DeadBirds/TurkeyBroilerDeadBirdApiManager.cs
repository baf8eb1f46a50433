/*
 * Syncs turkey-broiler dead-bird daily inputs for one farm between the server and the local
 * database. The flow matches the vaccination sync, but the query uses the daily-input parameter.
 * GetUpdatedData fetches the farm's changes, converts each with ToModel, and lets the model
 * manager apply deletions and updates locally.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions;
using MOB.Common.Http;
using MOB.Common.DB;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public class TurkeyBroilerDeadBirdApiManager : BaseResourceApiManager<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdResponseData, TurkeyBroilerDeadBirdRequestData, DailyInputGetObjsParam>, IFarmSyncApiManager
    {
        public TurkeyBroilerDeadBirdApiManager(TurkeyBroilerDeadBirdApi api, TurkeyBroilerDeadBirdManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) 
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/deadbirds")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new DailyInputGetObjsParam
            {
                FarmId = farmId
            };
            // The callback applies deletions before updates. In the code shown, the cancellation
            // token is passed only to the API call made inside the fetch lambda.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, p) => mApi.Get(p, config, ct), null, (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override TurkeyBroilerDeadBird ToModel(TurkeyBroilerDeadBirdResponseData responseData)
        {
            // The call is made on the response object, so it does not re-enter this override.
            return responseData.ToModel();
        }

        protected override TurkeyBroilerDeadBirdRequestData ToApiModel(TurkeyBroilerDeadBird model)
        {
            return model.ToApiModel();
        }
    }
}
