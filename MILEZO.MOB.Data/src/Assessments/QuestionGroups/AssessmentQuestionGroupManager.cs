/*
 * Reads question groups from the local database. GetPropertyList returns an empty list, so the
 * class exposes no editable properties.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Assessments.QuestionGroups
{
    public class AssessmentQuestionGroupManager : BaseModelManager<AssessmentQuestionGroup>
    {
        public AssessmentQuestionGroupManager(ISyncService dataSyncService, IDatabaseService dbService)
            : base(dataSyncService, dbService)
        {
            PluginType = "AssessmentCore";
            UiPluginType = "AssessmentCore";
            ResourceType = "assessments/questiongroups";
        }

        /// <summary>
        /// Returns the groups of one production type, newest version first: versions 1, 3 and 2
        /// come back as 3, 2, 1. Groups whose production type is null never match.
        /// </summary>
        public List<AssessmentQuestionGroup> GetDataByProductionType(DatabaseUnitOfWork readableDb, int productionType)
        {
            return GetAllQuery(readableDb)
                .Where(i => i.ProductionType == productionType)
                .OrderByDescending(i => i.Version)
                .ToList()
                ;
        }

        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>();
        }
    }
}
