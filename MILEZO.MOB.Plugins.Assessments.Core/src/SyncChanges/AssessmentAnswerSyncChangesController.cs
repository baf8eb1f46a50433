/*
 * Syncs assessment answers through the shared base controller, supplying the answer model and API
 * managers it works with. Pulling changes from the server goes to
 * AssessmentAnswerApiManager.GetUpdatedData for the given context id, and its result is passed
 * back unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Assessment.AssessmentAnswers;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Assessments.Core.SyncChanges
{
    public class AssessmentAnswerSyncChangesController : BaseResourceSyncChangesController<AssessmentAnswer, AssessmentAnswerResponseData, AssessmentAnswerRequestData, GetFarmObjsParam>
    {
        public AssessmentAnswerSyncChangesController(AssessmentAnswerManager modelManager, AssessmentAnswerApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast holds because the constructor stores an AssessmentAnswerApiManager in
            // mApiManager.
            return await ((AssessmentAnswerApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
