using System;

namespace MILEZO.MOB.Core.Grid
{
    /// <summary>
    /// Display model for one grid cell. It holds up to two labels, each with an optional icon and
    /// color.
    /// </summary>
    public class GridCellData
    {
        #region Public Properties

        /// <summary>
        /// Get or sets the label1
        /// </summary>
        public string Label1 { get; set; }

        /// <summary>
        /// Get or sets the icon1
        /// </summary>
        public string Icon1 { get; set; }

        /// <summary>
        /// Get has icon for label1
        /// </summary>
        public bool HasIcon1
        {
            // Null and empty both count as having no icon, so assigning "" hides the icon.
            get { return !string.IsNullOrEmpty(Icon1); }
        }

        /// <summary>
        /// Get or sets the color1
        /// </summary>
        public string Color1 { get; set; }

        /// <summary>
        /// Get has color for label1
        /// </summary>
        public bool HasColor1
        {
            get { return !string.IsNullOrEmpty(Color1); }
        }

        /// <summary>
        /// Gets or sets if cell should show label 2
        /// </summary>
        /// <value>Default is false</value>
        public bool ShowLabel2 { get; set; }

        /// <summary>
        /// Get or sets the label2
        /// </summary>
        public string Label2 { get; set; }

        /// <summary>
        /// Get or sets the icon2
        /// </summary>
        public string Icon2 { get; set; }

        /// <summary>
        /// Get has icon for label2
        /// </summary>
        public bool HasIcon2
        {
            get { return !string.IsNullOrEmpty(Icon2); }
        }

        /// <summary>
        /// Get or sets the color2
        /// </summary>
        public string Color2 { get; set; }

        /// <summary>
        /// Get has color for label2
        /// </summary>
        public bool HasColor2
        {
            // The same rule applies here: an empty color string counts as no color.
            get { return !string.IsNullOrEmpty(Color2); }
        }

        /// <summary>
        /// Gets or sets the raw value.
        /// </summary>
        /// <value>The raw value.</value>
        public IComparable RawValue { get; set; }

        /// <summary>
        /// Gets or sets the Tag object
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Gets or sets the cells status
        /// </summary>
        public CellStatus Status { get; set; }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MILEZO.MOB.Core.Grid.GridCellData"/> class.
        /// </summary>
        public GridCellData()
        {
            // A new cell starts in the Normal status.
            Status = CellStatus.Normal;
        }
        #endregion Constructor
    }
}
