/*
 * Registers the three assessment resources as farm resources, each with its sync controller type.
 * It also deletes local data for one resource within one context. The resource id strings here
 * must match those in DeleteResourceData, otherwise a registered resource would have nothing
 * deleted for it.
 */
using System;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Sync.Controller;
using MOB.Common.DB;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Assessments.Core.SyncChanges
{
    public class AssessmentSyncChangesManager : BaseSyncChangesManager
    {
        public AssessmentSyncChangesManager(Container container) : base(container)
        {
            AddFarmResource("assessments", typeof(AssessmentSyncChangesController), false);
            AddFarmResource("assessments/answers", typeof(AssessmentAnswerSyncChangesController), false);
            AddFarmResource("assessments/answergroups", typeof(AssessmentAnswerGroupSyncChangesController), false);
        }

        /// <summary>
        /// Resolves the matching manager from the container and returns the count its
        /// DeleteAllByContext reports. An id not listed here deletes nothing and returns 0.
        /// </summary>
        protected override int DeleteResourceData(DatabaseUnitOfWork writableDb, string contextId, String resourceId)
        {
            int resultCount = 0;
            if (resourceId == "assessments")
            {
                var manager = mContainer.GetInstance<AssessmentManager>();
                resultCount += manager.DeleteAllByContext(writableDb, contextId);
            }
            else if (resourceId == "assessments/answers")
            {
                var manager = mContainer.GetInstance<AssessmentAnswerManager>();
                resultCount += manager.DeleteAllByContext(writableDb, contextId);
            }
            else if (resourceId == "assessments/answergroups")
            {
                var manager = mContainer.GetInstance<AnswerGroupManager>();
                resultCount += manager.DeleteAllByContext(writableDb, contextId);
            }

            return resultCount;
        }
    }
}
