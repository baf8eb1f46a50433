using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Core.Grid
{
    /// <summary>
    /// Root model of a grid. It holds columns and sections, each keyed by string, and each section
    /// holds rows keyed by string.
    /// </summary>
    public class GridDataSet
    {
        #region Public Fields

        /// <summary>
        /// The main label.
        /// </summary>
        public string MainLabel;

        /// <summary>
        /// The sub label.
        /// </summary>
        public string SubLabel;
        #endregion Public Fields

        #region Public Properties

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public Dictionary<string, GridColumnData> Columns { get; set; }

        /// <summary>
        /// Gets or sets the sections.
        /// </summary>
        /// <value>The sections.</value>
        public Dictionary<string, GridSectionData> Sections { get; set; }

        /// <summary>
        /// Gets or sets the Tag object
        /// </summary>
        public object Tag { get; set; }


        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MILEZO.MOB.Core.Grid.GridDataSet"/> class.
        /// </summary>
        public GridDataSet()
        {
            // Both dictionaries start out empty. Because the setters are public they can still be
            // set to null, which the count methods tolerate.
            Columns = new Dictionary<string, GridColumnData>();
            Sections = new Dictionary<string, GridSectionData>();
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets the columns count.
        /// </summary>
        /// <returns>The columns count.</returns>
        public int ColumnsCount()
        {
            if (Columns != null)
            {
                return Columns.Count;
            }
            return 0;
        }

        /// <summary>
        /// Gets the sections count.
        /// </summary>
        /// <returns>The sections count.</returns>
        public int SectionsCount()
        {
            if (Sections != null)
            {
                return Sections.Count;
            }
            return 0;
        }

        /// <summary>
        /// Gets the rows count.
        /// </summary>
        /// <returns>The rows count.</returns>
        /// <param name="index">Index.</param>
        public int RowsCount(int index)
        {
            // Treats the index as a position in the Sections dictionary's enumeration order. A
            // negative index falls into this branch, and ElementAt then throws for it.
            if (SectionsCount() > index)
            {
                // Throws if the section at this position has had its Rows set to null.
                return Sections.ElementAt(index).Value.Rows.Count;
            }
            return 0;
        }

        /// <summary>
        /// Gets the rows count.
        /// </summary>
        /// <returns>The rows count.</returns>
        /// <param name="sectionKey">Section key.</param>
        public int RowsCount(string sectionKey)
        {
            // A null section key throws in ContainsKey, even though a null Sections dictionary is
            // handled.
            if (Sections != null && Sections.ContainsKey(sectionKey))
            {
                return Sections[sectionKey].Rows.Count;
            }
            return 0;
        }

        #endregion Public Methods
    }
}
