/*
 * Describes one grid column: its key, width, cell layout, header and column data. CreateView
 * inflates the cell layout that the subclass sets in LayoutResId. Subclasses supply the cell
 * holder, width measurement and value binding that BaseGridAdapter calls for each row.
 */
using System;

using Android.Database;
using Android.Views;

using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
    public abstract class BaseColumnInfo
    {
        #region Property
        /// <summary>
        /// Not set by the constructor. BaseGridAdapter uses it to index row cells and cached cell
        /// holders, so it must be assigned before binding.
        /// </summary>
        public String Key { get; set; }
        public int Width { get; set; }
        public int LayoutResId { get; set; }
        public BaseColumnHeader Header { get; set; }
        public GridColumnData Data { get; set; }
        #endregion

        #region Constructor
        public BaseColumnInfo(BaseColumnHeader header, GridColumnData data)
        {
            this.Header = header;
            this.Data = data;
        }
        #endregion

        #region Public method
        public virtual View CreateView(LayoutInflater inflater)
        {
            View v = inflater.Inflate (this.LayoutResId, null);
            // Inflating with a null root leaves the view without layout params. Setting them here
            // lets BaseGridAdapter later change LayoutParameters.Width on each bind.
            v.LayoutParameters = new ViewGroup.LayoutParams (this.Width, ViewGroup.LayoutParams.MatchParent);
            return v;
        }

        public abstract BaseCellViewHolder CreateViewHolder(View view);

        public abstract int GetMeasuredWidth(LayoutInflater inflater, GridCellData cellData);

        public abstract void UpdateViewValue(GridCellData cellData, BaseCellViewHolder viewHolder);
        #endregion
    }
}
