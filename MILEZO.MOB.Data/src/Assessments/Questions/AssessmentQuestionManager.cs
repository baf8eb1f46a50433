/*
 * Reads assessment questions from the local database. It exposes no editable properties and offers
 * one lookup by group.
 */
using System.Linq;
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Assessments.Questions
{
    public class AssessmentQuestionManager : BaseModelManager<AssessmentQuestion>
    {
        public AssessmentQuestionManager(ISyncService dataSyncService, IDatabaseService dbService)
            : base(dataSyncService, dbService)
        {
            PluginType = "AssessmentCore";
            UiPluginType = "AssessmentCore";
            ResourceType = "assessments/questions";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>();
        }

        public List<AssessmentQuestion> GetDataByGroup(DatabaseUnitOfWork readableDb, string groupId, int? option)
        {
            // Keeps the group's questions that have no option or whose option equals the given
            // one, sorted by Order. For example, with option 2, questions with Option null or 2
            // are kept and one with Option 1 is dropped.
            return GetAllQuery(readableDb).Where(i => i.GroupId == groupId && (i.Option == null || i.Option == option)).OrderBy(i => i.Order).ToList();
        }
    }
}
