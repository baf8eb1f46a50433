/*
 * Describes one GlistView column: which layout its cells inflate, which data column it shows, how
 * to build a cell holder and how to write one cell's data into that holder. Subclasses set
 * LayoutResId in their constructors because CreateView reads it.
 */
using Android.Views;
using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GlistView
{
    /// <summary>
    /// Thông tin chi tiết 1 cột
    /// </summary>
    public abstract class BaseColumnInfo
    {
        /// <summary>
        /// ID Resource Layout
        /// </summary>
        public int LayoutResId
        {
            get;
            set;
        }

        /// <summary>
        /// Cột tham chiếu đến dữ liệu
        /// </summary>
        public GridColumnData Data
        {
            get;
            set;
        }

        public string Key
        {
            get;
            set;
        }

        public BaseColumnInfo(GridColumnData data)
        {
            this.Data = data;
        }

        public virtual View CreateView(LayoutInflater inflater)
        {
            // Inflated without a parent and sized -1 by -1, which is MATCH_PARENT both ways;
            // GlistAdapter passes its own layout params when it adds the view.
            var view = inflater.Inflate(LayoutResId, null);
            view.LayoutParameters = new ViewGroup.LayoutParams(-1, -1);
            return view;
        }

        public abstract BaseCellViewHolder CreateViewHolder(View view);

        public abstract void UpdateViewValue(GridCellData cellData, BaseCellViewHolder viewHolder);
    }
}
