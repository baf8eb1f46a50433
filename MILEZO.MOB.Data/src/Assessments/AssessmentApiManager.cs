/*
 * Pulls updated assessments for a farm from the server into the local database, using the generic
 * resource API manager under the "assessments" resource name. GetUpdatedData builds the farm
 * parameter and gives the base class a fetch delegate and a store delegate. The ToModel and
 * ToApiModel overrides hand conversion to the extension methods.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Assessment.Assessments;
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;
using MOB.Common.Http;

namespace MILEZO.MOB.Data.Assessments
{
    public class AssessmentApiManager : BaseResourceApiManager<Assessment, AssessmentResponseData, AssessmentRequestData, GetFarmObjsParam>
    {
        /// <summary>
        /// The resource name "assessments" is the same text that Assessment's table migration
        /// matches when it clears LastUpdateTimestamp rows to force a reload.
        /// </summary>
        public AssessmentApiManager(AssessmentApi api, AssessmentManager modelManager, IDatabaseService dbService,
            ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier)
            : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "assessments")
        {
        }

        public Task<MilezoEventArgs> GetUpdatedData(string farmId, CancellationToken ct)
        {
            var param = new GetFarmObjsParam
            {
                FarmId = farmId
            };

            // The null argument leaves that base-class hook unset. The last delegate writes the
            // server's deletions and updates through the writable unit of work the base class
            // supplies.
            return GetUpdatedDataAction(ResourceId, farmId, param, ToModel,
                (config, farmObjsParam) => mApi.Get(farmObjsParam, config, ct), null,
                (deletedModels, updatedModels, writableDb, apiResult) =>
                {
                    // Deletions are applied before updates, both in the same unit of work.
                    mModelManager.DeleteLocalData(writableDb, deletedModels);
                    mModelManager.UpdateLocalData(writableDb, updatedModels);
                });
        }

        protected override Assessment ToModel(AssessmentResponseData responseData)
        {
            return responseData.ToModel();
        }

        protected override AssessmentRequestData ToApiModel(Assessment model)
        {
            return model.ToApiModel();
        }
    }
}
