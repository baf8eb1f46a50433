/*
 * Splits the bird rows into an in-progress section followed by a completed section, using each
 * row's own IsCompleted. Title and IsCompleted describe the whole assessment, where completion
 * means enough birds rather than finished answers.
 */
using MILEZO.MOB.Core.ResourcesData.Sectioned;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;

namespace MILEZO.MOB.Plugins.Assessments.Core
{
    public class BirdListData : SectionedData<BirdListRowData>
    {
        public string Title { get; set; }
        public bool IsCompleted { get; set; }

        public override void UpdateInternalDatas()
        {
            List<SectionedRowData<BirdListRowData>> rowDatas = new List<SectionedRowData<BirdListRowData>>();

            // A row lands in Completed only when its answer count equals its question count. Both
            // sections are added even when one of them is empty.
            var inProgress = Datas.Where(i => !i.IsCompleted).ToList();
            var completed = Datas.Where(i => i.IsCompleted).ToList();

            rowDatas.Add(new SectionedRowData<BirdListRowData>(AssessmentStrings.CardTableSection_InProgress, inProgress));
            rowDatas.Add(new SectionedRowData<BirdListRowData>(AssessmentStrings.CardTableSection_Completed, completed));

            mSectionData = rowDatas;

            UpdateFilteredData();
            UpdateRowIndex();
        }
    }
}
