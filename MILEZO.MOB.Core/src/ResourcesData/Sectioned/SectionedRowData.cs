/*
 * One section: a header string and its list of rows. A null list is replaced with an empty one, so
 * Rows is never null.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Core.ResourcesData.Sectioned
{
    public class SectionedRowData<T>
    {
        public List<T> Rows { get; private set; }

        public string Header { get; } = string.Empty;

        public SectionedRowData(string header, List<T> rows)
        {
            this.Header = header;

            Rows = rows == null ? new List<T>() : rows;
        }

    }

}
