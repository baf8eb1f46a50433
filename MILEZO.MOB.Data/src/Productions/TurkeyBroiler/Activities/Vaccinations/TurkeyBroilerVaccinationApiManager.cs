/*
 * Syncs turkey-broiler vaccinations for one farm between the server and the local database.
 * GetUpdatedData fetches changed records under the same resource path the model manager uses and
 * converts each response with ToModel. It then hands the deleted and updated lists to the model
 * manager to apply locally, and ToApiModel supplies the reverse conversion for outgoing records.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Param;
using MOB.Common.Http;
using MOB.Common.DB;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations
{
    public class TurkeyBroilerVaccinationApiManager : BaseResourceApiManager<TurkeyBroilerVaccination, TurkeyBroilerVaccinationResponseData, TurkeyBroilerVaccinationRequestData, GetObsFarmObjsParam>,
        IFarmSyncApiManager
    {
        public TurkeyBroilerVaccinationApiManager(TurkeyBroilerVaccinationApi api, TurkeyBroilerVaccinationManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : 
            base(api, modelManager, dbService, appSettings, dataChangedNotifier, "turkey/vaccinations")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam
            {
                FarmId = farmId
            };
            // The fetch lambda forwards the caller's cancellation token to the API call. The final
            // callback removes deleted records before it writes updated ones, and it does not use
            // apiResult.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel, (config, p) => mApi.Get(p, config, ct), null, (deletedModels, updatedModels, writableDb, apiResult) =>
            {
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        protected override TurkeyBroilerVaccination ToModel(TurkeyBroilerVaccinationResponseData responseData)
        {
            // The call is made on the response object, not on this manager, so it does not
            // re-enter this override.
            return responseData.ToModel();
        }

        protected override TurkeyBroilerVaccinationRequestData ToApiModel(TurkeyBroilerVaccination model)
        {
            return model.ToApiModel();
        }
    }
}
