/*
 * A named question group with an optional production type, a version number and a language.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Assessments.QuestionGroups
{
    public class AssessmentQuestionGroup : BaseModel
    {
        public string Name { get; set; }

        public int? ProductionType { get; set; }
        public int Version { get; set; }
        public string Language { get; set; }
    }
}
