/*
 * Holds one assessment's grading output: a title, one result per question category, and the table
 * or chart view to show it in.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

namespace MILEZO.MOB.Plugins.Assessments.Core.Grades
{
    public class GradeData
    {
        public List<GradeResult> Results { get; set; } = new List<GradeResult>();
        public GradeResultViewType ViewType { get; set; }
        public string Title { get; set; }
    }
}
