/*
 * Local-database manager for assessment question selections, registered under the
 * "assessments/questionselections" resource with the AssessmentCore plugin types. It adds a lookup
 * by group and exposes no object properties.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.Assessments.QuestionSelections
{
    public class AssessmentQuestionSelectionManager : BaseModelManager<AssessmentQuestionSelection>
    {
        public AssessmentQuestionSelectionManager(ISyncService dataSyncService, IDatabaseService dbService) :
            base(dataSyncService, dbService)
        {
            PluginType = "AssessmentCore";
            UiPluginType = "AssessmentCore";
            ResourceType = "assessments/questionselections";
        }

        public List<AssessmentQuestionSelection> GetDataByGroup(DatabaseUnitOfWork readableDb, string groupId)
        {
            // The GroupId filter runs in the database query and the result is materialised at
            // once. An unknown groupId gives an empty list.
            return GetAllQuery(readableDb).Where(i => i.GroupId == groupId).ToList();            
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // The list is empty, so no selection field is offered as an editable object property.
            return new List<IObjProperty>();
        }
    }
}
