/*
 * Splits the cards by IsCompleted into an in-progress section followed by a completed section.
 * Both sections are added even when empty, and the filtered data and row indexes are refreshed
 * only after the new sections are stored.
 */
using MILEZO.MOB.Core.ResourcesData.Sectioned;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Assessments.Core.Cards
{
    public class AssessmentCardData : SectionedData<AssessmentCard>
    {
        #region Public Methods

        public override void UpdateInternalDatas()
        {
            List<SectionedRowData<AssessmentCard>> sectionedRows = new List<SectionedRowData<AssessmentCard>>();

            var inprog = Datas.Where(i => !i.IsCompleted).ToList();
            var comp = Datas.Where(i => i.IsCompleted).ToList();

            sectionedRows.Add(new SectionedRowData<AssessmentCard>(AssessmentStrings.CardTableSection_InProgress, inprog));
            sectionedRows.Add(new SectionedRowData<AssessmentCard>(AssessmentStrings.CardTableSection_Completed, comp));

            mSectionData = sectionedRows;
            UpdateFilteredData();
            UpdateRowIndex();
        }

        #endregion Public Methods
    }
}
