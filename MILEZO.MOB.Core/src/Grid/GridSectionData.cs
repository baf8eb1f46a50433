using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Core.Grid
{
    /// <summary>
    /// A titled group of rows in a grid, keyed by row id.
    /// </summary>
    public class GridSectionData
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the main label.
        /// </summary>
        /// <value>The main label.</value>
        public string MainLabel { get; set; }

        /// <summary>
        /// Gets or sets the sub label.
        /// </summary>
        /// <value>The sub label.</value>
        public string SubLabel { get; set; }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>The icon.</value>
        public string Icon { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the rows.
        /// </summary>
        /// <value>The rows.</value>
        public IDictionary<string, GridRowData> Rows { get; set; }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MILEZO.MOB.Core.Grid.GridSectionData"/> class.
        /// </summary>
        public GridSectionData()
        {
            Rows = new Dictionary<string, GridRowData>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MILEZO.MOB.Core.Grid.GridSectionData"/> class.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="copyRows">If set to <c>true</c>, rows will also be copied.</param>
        public GridSectionData(GridSectionData data, bool copyRows = true)
        {
            Id = data.Id;
            MainLabel = data.MainLabel;
            SubLabel = data.SubLabel;
            Icon = data.Icon;
            Type = data.Type;

            if (copyRows)
            {
                // Shares the source's Rows dictionary rather than copying it. Adding or removing
                // rows through either section affects the other.
                Rows = data.Rows;
            } else
            {
                // With copyRows false the result keeps the source header but starts with no rows.
                Rows = new Dictionary<string, GridRowData>();
            }
        }
        #endregion Constructor
    }
}
