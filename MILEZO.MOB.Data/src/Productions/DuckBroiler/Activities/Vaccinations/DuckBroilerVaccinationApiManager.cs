/*
 * Syncs duck broiler vaccination records for one farm between the server API and the local
 * database, using BaseResourceApiManager. GetUpdatedData passes the base a farm filter and a fetch
 * delegate that calls the API with the caller's cancellation token. It also passes a write
 * delegate that applies the deleted and updated models through DuckBroilerVaccinationManager.
 * ToModel is handed to the base to turn response data into models. Both ToModel and ToApiModel
 * forward to the extension methods in DuckBroilerVaccinationApiModelExtensions.
 */
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations
{
    using System.Threading;
    using System.Threading.Tasks;
    using MILEZO.MOB.Api.Data;
    using MILEZO.MOB.Api.Param;
    using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Vaccinations;
    using Integrity;
    using global::MOB.Common.DB;
    using Settings;

    /// <summary>
    /// 鴨予肉雞疫苗資料
    /// </summary>
    public class DuckBroilerVaccinationApiManager : BaseResourceApiManager<DuckBroilerVaccination, DuckBroilerVaccinationResponseData, DuckBroilerVaccinationRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// "duck/vaccinations" is the same string that DuckBroilerVaccinationManager sets as its
        /// ResourceType.
        /// </summary>
        public DuckBroilerVaccinationApiManager(DuckBroilerVaccinationApi api, DuckBroilerVaccinationManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/vaccinations")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetObsFarmObjsParam { FarmId = farmId };

            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                                        (config, apiParam) => mApi.Get(apiParam, config, ct),
                                        null,
                                        (deletedModels, updatedModels, writableDb, apiEvent) =>
            {
                // Deletions are applied before updates, in the same writable database that the
                // base provides.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        /// <summary>
        /// 這裡可以指定此類型與 Api DTO 相互轉換的方法
        /// </summary>
        /// <param name="responseData"></param>
        /// <returns></returns>
        protected override DuckBroilerVaccination ToModel(DuckBroilerVaccinationResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// 這裡可以指定此類型與 Api DTO 相互轉換的方法
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        protected override DuckBroilerVaccinationRequestData ToApiModel(DuckBroilerVaccination model)
        {
            return model.ToApiModel();
        }
    }
}
