/*
 * Syncs answer groups through the shared base controller, supplying the answer group model and API
 * managers it works with. Pulling changes from the server goes to
 * AnswerGroupApiManager.GetUpdatedData for the given context id, and its result is passed back
 * unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Assessment.AnswerGroups;
using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Sync.Controller;

namespace MILEZO.MOB.Plugins.Assessments.Core.SyncChanges
{
    public class AssessmentAnswerGroupSyncChangesController : BaseResourceSyncChangesController<AnswerGroup, AnswerGroupResponseData, AnswerGroupRequestData, GetFarmObjsParam>
    {
        public AssessmentAnswerGroupSyncChangesController(AnswerGroupManager modelManager, AnswerGroupApiManager apiManager)
        {
            mModelManager = modelManager;
            mApiManager = apiManager;
        }

        public override async Task<MilezoEventArgs> SyncChangesFromServer(string contextId, CancellationToken ct)
        {
            // The cast holds because the constructor stores an AnswerGroupApiManager in
            // mApiManager.
            return await ((AnswerGroupApiManager)mApiManager).GetUpdatedData(contextId, ct);
        }
    }
}
