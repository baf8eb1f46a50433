/*
 * Pulls answer records for one farm from the server and applies them to the local database.
 * GetUpdatedData builds a farm parameter and gives the base action three things: a converter, a
 * fetch delegate and a callback that writes the results inside the writable unit of work. ToModel
 * and ToApiModel hand the conversion work to the extension methods in AssessmentAnswerConversion.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api;
using MILEZO.MOB.Api.Assessment.AssessmentAnswers;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using System.Collections.Generic;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Assessments.Answers
{
    public class AssessmentAnswerApiManager : BaseResourceApiManager<AssessmentAnswer, AssessmentAnswerResponseData, AssessmentAnswerRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// Passes "assessments/answers" to the base as the resource path, the same string
        /// AssessmentAnswerManager sets as its ResourceType.
        /// </summary>
        public AssessmentAnswerApiManager(AssessmentAnswerApi api
                                        , AssessmentAnswerManager modelManager
                                        , IDatabaseService dbService
                                        , ApplicationSettings appSettings
                                        , IDataChangedNotifier dataChangedNotifier
            )
            : base(api
                    , modelManager
                    , dbService
                    , appSettings
                    , dataChangedNotifier
                    , "assessments/answers"
            )
        {
        }

        /// <summary>
        /// The returned task completes with the event args the base action produces. The
        /// cancellation token is handed only to the API call inside the fetch delegate.
        /// </summary>
        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            GetFarmObjsParam param = new GetFarmObjsParam
            {
                FarmId = farmId
            };

            // The fetch delegate ignores the farm id and uses param1 with the config the base
            // supplies. The farm filter therefore travels only inside the GetFarmObjsParam built
            // above.
            return GetUpdatedDataAction(ResourceId
                    , farmId
                    , param
                    , ToModel
                    , (config, param1) => mApi.Get(param1, config, ct)
                    , null
                    , (List<AssessmentAnswer> deletedModels
                                , List<AssessmentAnswer> updatedModels
                                , DatabaseUnitOfWork writableDb
                                , ApiEventArgs<ResponseDataContainer<AssessmentAnswerResponseData>> apiResult) =>
                    {
                        //Import model to local DB
                        mModelManager.DeleteLocalData(writableDb, deletedModels);
                        // Deletions are applied before updates in the same unit of work, so an id
                        // that appears in both lists is handled by the update last.
                        mModelManager.UpdateLocalData(writableDb, updatedModels);
                    });
        }

        protected override AssessmentAnswer ToModel(AssessmentAnswerResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override AssessmentAnswerRequestData ToApiModel(AssessmentAnswer model)
        {
            return model.ToApiModel();
        }
    }
}
