using System.Collections.Generic;

namespace MILEZO.MOB.Core.Grid
{
    /// <summary>
    /// One grid row. Its cells are keyed by column key.
    /// </summary>
    public class GridRowData
    {
        private string _id;
        #region Public Properties

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the cells.
        /// </summary>
        /// <value>The cells.</value>
        public IDictionary<string, GridCellData> Cells { get; set; }

        /// <summary>
        /// Gets or sets the rows status
        /// </summary>
        public RowStatus Status { get; set; }


        /// <summary>
        /// Gets or sets the Tag object
        /// </summary>
        public object Tag { get; set; }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MILEZO.MOB.Core.Grid.GridRowData"/> class.
        /// </summary>
        public GridRowData()
        {
            // A new row starts in the Normal status with an empty cell dictionary, so Cells can be
            // written to without a null check.
            Status = RowStatus.Normal;
            Cells = new Dictionary<string, GridCellData>();
        }
        #endregion Constructor
    }
}
