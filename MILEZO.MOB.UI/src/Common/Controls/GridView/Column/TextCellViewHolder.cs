/*
 * Registers the text cell's child views by id: main text and icon, divider, sub layout, and sub
 * text and icon. TextColumnInfo.UpdateViewValue fetches them through GetView. Every id registered
 * here must exist in the inflated cell layout.
 */
using Android.Views;
using Android.Widget;

namespace MILEZO.MOB.UI.Common.Controls.GridView.Column
{
	public class TextCellViewHolder: BaseCellViewHolder
	{
        #region Constructor
        public TextCellViewHolder(View view): base(view)
		{
		}
        #endregion

        #region Public method
        protected override void Initialize()
		{
			this.mChildView.Add(Resource.Id.grid_cell_txt_main, this.View.FindViewById<MILEZO.MOB.UI.Widget.TextView> (Resource.Id.grid_cell_txt_main));
            this.mChildView.Add(Resource.Id.grid_cell_icon_main, this.View.FindViewById<ImageView>(Resource.Id.grid_cell_icon_main));
            this.mChildView.Add(Resource.Id.grid_cell_divider, this.View.FindViewById<View> (Resource.Id.grid_cell_divider));
			this.mChildView.Add(Resource.Id.grid_cell_layout_sub, this.View.FindViewById<LinearLayout> (Resource.Id.grid_cell_layout_sub));
			this.mChildView.Add(Resource.Id.grid_cell_txt_sub, this.View.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.grid_cell_txt_sub));
			this.mChildView.Add(Resource.Id.grid_cell_icon_sub, this.View.FindViewById<ImageView>(Resource.Id.grid_cell_icon_sub));
		}
        #endregion
    }
}
