/*
 * Two ways a grade result can be shown: as a table or as a chart.
 */
namespace MILEZO.MOB.Plugins.Assessments.Core.Grades
{
    public enum GradeResultViewType
    {
        Table,
        Chart
    }
}
