/*
 * Defines the key-value Glist column and its holder. The label shows the column's DisplayName, the
 * same on every row, and the value shows the cell's first label.
 */
using Android.Views;
using MILEZO.MOB.Core.Grid;

namespace MILEZO.MOB.UI.Common.Controls.GlistView
{
    public class TextColumnInfo : BaseColumnInfo
    {
        public TextColumnInfo(GridColumnData data) : base(data)
        {
            // The inherited CreateView inflates this layout.
            LayoutResId = Resource.Layout.glist_text_cell;
        }

        public override BaseCellViewHolder CreateViewHolder(View view)
        {
            return new TextCellViewHolder(view);
        }

        public override void UpdateViewValue(GridCellData cellData, BaseCellViewHolder viewHolder)
        {
            viewHolder.GetView<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GListTextCell_Label).Text = this.Data.DisplayName;
            viewHolder.GetView<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GListTextCell_Value).Text = cellData.Label1;
        }
    }

    public class TextCellViewHolder : BaseCellViewHolder
    {
        public TextCellViewHolder(View view) : base(view)
        {
        }

        /// <summary>
        /// Caches the label, separator and value views; UpdateViewValue writes only label and
        /// value, so the separator keeps what the layout gives it.
        /// </summary>
        protected override void Initialize()
        {
            mChildView.Add(Resource.Id.GListTextCell_Label, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GListTextCell_Label));
            mChildView.Add(Resource.Id.GListTextCell_Seperator, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GListTextCell_Seperator));
            mChildView.Add(Resource.Id.GListTextCell_Value, View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.GListTextCell_Value));
        }
    }
}
