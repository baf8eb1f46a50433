using System;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Core.Grid
{
    /// <summary>
    /// Describes one grid column. Key is the lookup key that pairs the column with its cells in
    /// each row's Cells dictionary.
    /// </summary>
    public class GridColumnData
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        public DataType ValueType { get; set; }

        /// <summary>
        /// Gets or sets the legend x.
        /// </summary>
        /// <value>The legend x.</value>
        public string LegendX { get; set; }

        /// <summary>
        /// Gets or sets the legend y.
        /// </summary>
        /// <value>The legend y.</value>
        public string LegendY { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public object Tag { get; set; }
        #endregion Public Properties
    }
}
