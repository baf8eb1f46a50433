/*
 * Holds one bird row of the list: its position, label, answer group and progress, plus the section
 * placement fields that ISectionedRow requires.
 */
using MILEZO.MOB.Core.ResourcesData.Sectioned;
using Newtonsoft.Json;

namespace MILEZO.MOB.Plugins.Assessments.Core
{
    public class BirdListRowData : ISectionedRow
    {
        public int Index { get; set; }
        public string Name { get; set; } //Bird 1
        public string AssessmentAnswerGroupId { get; set; }
        public string LastModifiedTime { get; set; }
        public int CompletedCount { get; set; }
        public int TotalCount { get; set; }
        /// <summary>
        /// True only on exact equality, such as 10 of 10 answers; 8 of 10 or 11 of 10 gives false.
        /// </summary>
        public bool IsCompleted => CompletedCount == TotalCount;

        public SectionedIndex SectionedIndex { get; set; }
        public int FlatRowIndex { get; set; }
    }
}
