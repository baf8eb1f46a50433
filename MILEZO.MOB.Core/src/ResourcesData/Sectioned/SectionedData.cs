/*
 * Groups a flat immutable list of rows into sections and maps a flat display position to a section
 * and row index. In that flat numbering each section header takes one slot, followed by its rows.
 * SetData stores the rows and rebuilds mSectionData, and UpdateFilteredData derives a view without
 * sections that have an empty header or no rows. Config.CountEmptySection picks which view every
 * lookup uses, and here it defaults to the filtered one. UpdateRowIndex writes each row's index
 * and flat position, and DeleteRow removes a row, raises RowDeleted and rebuilds everything from
 * the remaining rows.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace MILEZO.MOB.Core.ResourcesData.Sectioned
{
    public abstract class SectionedData<T> where T : ISectionedRow
    {
        /// <summary>
        /// Event DeleteRow.
        /// </summary>
        public event System.Action<RowDeletedEventArgs> RowDeleted;

        /// <summary>
        /// Customized Config for get Row by FlatRow.
        /// </summary>
        public SectionedConfig Config { get; set; } = new SectionedConfig { CountEmptySection = false };

        /// <summary>
        /// Original data.
        /// </summary>
        public ImmutableList<T> Datas { get; protected set; } = new List<T>().ToImmutableList();

        /// <summary>
        /// Internal sectioned data.
        /// </summary>
        protected List<SectionedRowData<T>> mSectionData;

        /// <summary>
        /// Internal filtered sectioned data.
        /// </summary>
        protected List<SectionedRowData<T>> mFilteredSectionData;

        /// <summary>
        /// Delete a row.
        /// </summary>
        public void DeleteRow(int displayedRowPosition)
        {
            SectionedIndex sectionedIndex = GetSectionedIndex(displayedRowPosition);
            DeleteRow(sectionedIndex);
        }

        /// <summary>
        /// Delete a row by section and row.
        /// </summary>
        public void DeleteRow(SectionedIndex sectionedIndex)
        {
            // Both views share the same Rows lists because the filtered list copies section
            // references, so removing a row from either view also removes it from mSectionData.
            var data = Config.CountEmptySection ? mSectionData : mFilteredSectionData;

            // Out-of-range indexes, including a header index with Row -1, are ignored and raise
            // nothing.
            if (sectionedIndex.Section >= 0 &&
                sectionedIndex.Section < data.Count &&
                sectionedIndex.Row >= 0 &&
                sectionedIndex.Row < data[sectionedIndex.Section].Rows.Count)
            {
                var deletingItem = data[sectionedIndex.Section].Rows[sectionedIndex.Row];
                data[sectionedIndex.Section].Rows.RemoveAt(sectionedIndex.Row);

                var args = new RowDeletedEventArgs()
                {
                    SectionedIndex = deletingItem.SectionedIndex,
                    FlatRowPosition = deletingItem.FlatRowIndex
                };

                // Handlers run after the removal but before the indexes are recomputed. They get
                // the row's index and flat position from the last UpdateRowIndex.
                RowDeleted?.Invoke(args);

                // When a section loses its last row, a second event reports its header. For
                // example, deleting the only row of section 1 at flat position 4 raises (1, 0) at
                // 4, then (1, -1) at 3.
                if (data[sectionedIndex.Section].Rows.Count == 0)
                {
                    var emptyRowDeleted = new RowDeletedEventArgs
                    {
                        SectionedIndex = new SectionedIndex(deletingItem.SectionedIndex.Section, -1),
                        FlatRowPosition = deletingItem.FlatRowIndex - 1
                    };
                    RowDeleted?.Invoke(emptyRowDeleted);
                }

                ReverseUpdateInternalDatas();
            }
        }

        /// <summary>
        /// Set data and update internal datas.
        /// </summary>
        /// <param name="datas">Original datas.</param>
        public void SetData(ImmutableList<T> datas)
        {
            Datas = datas;

            UpdateInternalDatas();
        }

        /// <summary>
        /// Count of sections.
        /// </summary>
        public int SectionCount()
        {
            var data = (Config.CountEmptySection ? mSectionData : mFilteredSectionData);
            // Zero before SetData, while the section lists are still null.
            return data?.Count ?? 0;
        }

        /// <summary>
        /// Count of rows by section index.
        /// </summary>
        /// <param name="sectionIndex"></param>
        public int RowCount(int sectionIndex)
        {
            var data = (Config.CountEmptySection ? mSectionData : mFilteredSectionData);
            // The null checks only cover unset data. An out-of-range sectionIndex makes ElementAt
            // throw.
            return data?.ElementAt(sectionIndex)?.Rows?.Count ?? 0;
        }

        /// <summary>
        /// Count of all displayed item count.
        /// </summary>
        public int TotalRowCount
        {
            get
            {
                var data = (Config.CountEmptySection ? mSectionData : mFilteredSectionData);
                // Counts headers plus rows, the same slots GetSectionedIndex walks. Sections of 2
                // and 1 rows give 2 + 3 = 5 positions, numbered 0 to 4. Null data makes both sums
                // null, and the property returns 0.
                var sectionCount = data?.Count;
                var rowCount = data?.Sum(x => x.Rows.Count);
                var count = sectionCount + rowCount;
                return count ?? 0;
            }
        }

        /// <summary>
        /// Find a position is header position ?
        /// </summary>
        public bool IsHeader(int displayedRowPosition)
        {
            SectionedIndex sectionedIndex = GetSectionedIndex(displayedRowPosition);

            // A position past the end maps to (-1, -1), which also passes this test, so the method
            // returns true for it.
            return (sectionedIndex.Section >= -1 &&
                   sectionedIndex.Row == -1);
        }

        /// <summary>
        /// Find a position's section header by flat row. (Show header from section 0)
        /// </summary>
        public string GetSectionHeaderByFlatRow(int displayedRowPosition)
        {
            SectionedIndex sectionedIndex = GetSectionedIndex(displayedRowPosition);

            // An out-of-range position gives section -1, and the list indexer throws an exception
            // for it.
            return GetSectionHeaderBySectionIndex(sectionedIndex.Section);
        }

        /// <summary>
        /// Find a row's section header by section index.
        /// </summary>
        public string GetSectionHeaderBySectionIndex(int sectionIndex)
        {
            var sectionedData = Config.CountEmptySection ? mSectionData : mFilteredSectionData;
            var header = sectionedData[sectionIndex].Header;
            return header;
        }

        /// <summary>
        /// Get row data by displayed row position.
        /// </summary>
        public T GetRowData(int displayedRowPosition)
        {
            SectionedIndex sectionedIndex = GetSectionedIndex(displayedRowPosition);
            T rowData = GetRowData(sectionedIndex);
            return rowData;
        }

        /// <summary>
        /// Get row data by sectioned index.
        /// </summary>
        public T GetRowData(SectionedIndex sectionedIndex)
        {
            // Header positions and positions past the end both carry Row -1 and return default(T).
            // Other indexes are not range-checked.
            if (sectionedIndex.Row != -1)
            {
                var sectionedData = Config.CountEmptySection ? mSectionData : mFilteredSectionData;
                var result = sectionedData[sectionedIndex.Section].Rows[sectionedIndex.Row];
                return result;
            }
            return default(T);
        }

        /// <summary>
        /// Get position's section and row.
        /// </summary>
        public SectionedIndex GetSectionedIndex(int displayPosition)
        {
            // Walks the sections in order, counting one slot for each header and then one per row.
            // With sections of 2 and 1 rows, position 3 gives (1, -1), 4 gives (1, 0) and 5 gives
            // (-1, -1).
            var index = -1;
            var sectionData = Config.CountEmptySection ? mSectionData : mFilteredSectionData;
            var result = new SectionedIndex();

            foreach (var sectionRowData in sectionData)
            {
                index++;
                result.Row = -1;
                result.Section++;

                if (index == displayPosition) // Is Section Position
                {
                    return result;
                }

                foreach (var item in sectionRowData.Rows)
                {
                    index++;
                    result.Row++;
                    if (index == displayPosition) // Is Row Position
                    {
                        return result;
                    }
                }
            }

            return new SectionedIndex();
        }

        /// <summary>
        /// Subclasses override this method to build real sections. The base version puts every row
        /// in one section with an empty header, which the default filtered view drops. With three
        /// rows, SectionCount is then 0; with CountEmptySection true it is 1, and TotalRowCount is
        /// 1 + 3 = 4.
        /// </summary>
        public virtual void UpdateInternalDatas()
        {
            var data = new List<SectionedRowData<T>>();
            data.Add(new SectionedRowData<T>(string.Empty, Datas.ToList()));
            mSectionData = data;
            UpdateFilteredData();
            UpdateRowIndex();
        }
        protected virtual void UpdateFilteredData()
        {
            // A shallow copy. Sections with a null or empty header or no rows are dropped from the
            // new list, but the kept SectionedRowData objects are the same instances.
            mFilteredSectionData = new List<SectionedRowData<T>>(mSectionData);
            mFilteredSectionData.RemoveAll(x =>
            {
                return string.IsNullOrEmpty(x.Header) || x.Rows.Count == 0;
            });
        }
        protected virtual void UpdateRowIndex()
        {
            // Only the view that Config selects at rebuild time gets indexes. The header of
            // section i takes the slot before its first row, so the rows of sections with 2 and 1
            // rows get flat positions 1, 2 and 4.
            var data = Config.CountEmptySection ? mSectionData : mFilteredSectionData;
            int globalIndex = 0;
            for (int i = 0; i < data.Count; i++)
            {
                globalIndex++;
                for (int j = 0; j < data[i].Rows.Count; j++)
                {
                    data[i].Rows[j].SectionedIndex = new SectionedIndex(i, j);
                    data[i].Rows[j].FlatRowIndex = globalIndex;
                    globalIndex++;
                }
            }
        }

        /// <summary>
        /// Update Datas with sectioned datas.
        /// </summary>
        protected virtual void ReverseUpdateInternalDatas()
        {
            // Flattens from mSectionData rather than the filtered view, so rows in hidden sections
            // survive. It then regroups through the overridable UpdateInternalDatas.
            Datas = mSectionData.SelectMany(x => x.Rows).ToImmutableList();

            UpdateInternalDatas();
        }


    }
}
