/*
 * Creates or upgrades the six assessment-related tables in both databases of a writable unit of
 * work: assessments, question groups, questions, question selections, answers and answer groups.
 */
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Assessments.QuestionGroups;
using MILEZO.MOB.Data.Assessments.QuestionSelections;
using MILEZO.MOB.Data.Assessments.Questions;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Assessments.Core.Database
{
    public static class AssessmentDatabase
    {
        /// <summary>
        /// Must run before assessment data is read or written. Each table is set up on the merged
        /// connection and then on the local one with the same type list, so both databases end up
        /// with matching schemas.
        /// </summary>
        public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
        {
            // Merged
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Assessment>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<AssessmentQuestionGroup>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<AssessmentQuestion>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<AssessmentQuestionSelection>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<AssessmentAnswer>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<AnswerGroup>();

            // Local
            writableDb.Db.Connection.InitializeOrUpgrade<Assessment>();
            writableDb.Db.Connection.InitializeOrUpgrade<AssessmentQuestionGroup>();
            writableDb.Db.Connection.InitializeOrUpgrade<AssessmentQuestion>();
            writableDb.Db.Connection.InitializeOrUpgrade<AssessmentQuestionSelection>();
            writableDb.Db.Connection.InitializeOrUpgrade<AssessmentAnswer>();
            writableDb.Db.Connection.InitializeOrUpgrade<AnswerGroup>();
        }
    }
}
