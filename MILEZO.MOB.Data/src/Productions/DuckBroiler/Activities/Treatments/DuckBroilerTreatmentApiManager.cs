/*
 * Syncs duck broiler treatment records for one farm between the server API and the local database,
 * building on BaseResourceApiManager. GetUpdatedData builds a farm filter and hands the base two
 * delegates: a fetch delegate that calls the API with the caller's cancellation token, and a write
 * delegate that applies the deleted and updated models to the local store through the model
 * manager. ToModel is also passed to the base to turn response data into models. Both ToModel and
 * ToApiModel forward to the DTO extension methods.
 */
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments
{
    using System.Threading;
    using System.Threading.Tasks;
    using MILEZO.MOB.Api.Data;
    using MILEZO.MOB.Api.Param;
    using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments;
    using Integrity;
    using global::MOB.Common.DB;
    using Settings;

    /// <summary>
    /// 鴨予肉雞治療資料
    /// </summary>
    public class DuckBroilerTreatmentApiManager : BaseResourceApiManager<DuckBroilerTreatment, DuckBroilerTreatmentResponseData, DuckBroilerTreatmentRequestData, GetObsFarmObjsParam>, IFarmSyncApiManager
    {
        /// <summary>
        /// The "duck/treatments" string is the resource path given to the base, alongside the API
        /// client and model manager that this class later uses as mApi and mModelManager.
        /// </summary>
        public DuckBroilerTreatmentApiManager(DuckBroilerTreatmentApi api, DuckBroilerTreatmentManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "duck/treatments")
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
                // Deletions run before updates, and both use the writable database that the base
                // passes in.
                mModelManager.DeleteLocalData(writableDb, deletedModels);
                mModelManager.UpdateLocalData(writableDb, updatedModels);
            });
        }

        /// <summary>
        /// 這裡可以指定此類型與 Api DTO 相互轉換的方法
        /// </summary>
        /// <param name="responseData"></param>
        /// <returns></returns>
        protected override DuckBroilerTreatment ToModel(DuckBroilerTreatmentResponseData responseData)
        {
            return responseData.ToModel();
        }

        /// <summary>
        /// 這裡可以指定此類型與 Api DTO 相互轉換的方法
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        protected override DuckBroilerTreatmentRequestData ToApiModel(DuckBroilerTreatment model)
        {
            return model.ToApiModel();
        }
    }
}
