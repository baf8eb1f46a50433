/*
 * Holds one assessment's data as a row in a sectioned list: its name, location, creation time and
 * sample progress, with its position both inside its section and in the flat row order.
 */
using MILEZO.MOB.Core.ResourcesData.Sectioned;

namespace MILEZO.MOB.Plugins.Assessments.Core.Cards
{
    public class AssessmentCard : ISectionedRow
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int CompletedSampleCount { get; set; }
        public int SampleCount { get; set; }
        public string LocationName { get; set; }
        public long CreatedTime { get; set; }
        public string StrCreatedTime { get; set; }
        /// <summary>
        /// True once completed samples reach the sample count. For example, 5 of 5 or 6 of 5 both
        /// count, and a sample count of 0 counts as completed with nothing done.
        /// </summary>
        public bool IsCompleted => SampleCount <= CompletedSampleCount;

        public SectionedIndex SectionedIndex { get; set; }

        public int FlatRowIndex { get; set; }

        public string AnswerGroupId { get; set; }

        public int CurrentPage { get; set; }

        public int AnswerGroupIndex { get; set; }
    }
}
