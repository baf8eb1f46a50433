/*
 * Syncs assessments through the shared base controller, supplying the assessment model and API
 * managers it works with. Pulling changes from the server goes to
 * AssessmentApiManager.GetUpdatedData for the given context id, and its result is passed back
 * unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Assessment.Assessments;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Assessments.Core.SyncChanges
{
    public class AssessmentSyncChangesController : BaseResourceSyncChangesController<Assessment, AssessmentResponseData, AssessmentRequestData, GetFarmObjsParam>
    {
        public AssessmentSyncChangesController(AssessmentManager modelManager, AssessmentApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast holds because the constructor stores an AssessmentApiManager in
            // mApiManager.
            return await ((AssessmentApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
