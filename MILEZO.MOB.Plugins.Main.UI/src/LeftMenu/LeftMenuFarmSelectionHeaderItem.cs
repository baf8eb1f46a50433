/*
 * Renders the header row of the farm-selection part of the left menu from a
 * LeftMenuFarmSelectionHeaderModel. Binding sets the left icon and the text and enables the
 * layout. The model's IsEnabled flag also chooses the icon tint, so a disabled header looks dimmed
 * rather than hidden. The item reports view type 7.
 */
using Android.Support.V4.Content;
using Android.Views;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmSelectionHeaderItem : RecyclerViewItem<LeftMenuFarmSelectionHeaderModel, LeftMenuFarmSelectionHeaderItemRowHolder>
	{
		public LeftMenuFarmSelectionHeaderItem() : base()
		{
		}

		public override int GetHeaderViewType()
		{
			return 0;
		}

		public override int GetItemViewType(int position)
		{
			// This value must not clash with the types of the other menu rows, so that header
			// holders are recycled only for header rows.
			return 7;
		}

		public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_select_farm_header, parent, false);

			var holder = new LeftMenuFarmSelectionHeaderItemRowHolder(view, viewClicked);

			return holder;
		}

		public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
		{
			var row = holder as LeftMenuFarmSelectionHeaderItemRowHolder;
			var model = Items[position] as LeftMenuFarmSelectionHeaderModel;

			row.Icon.SetImageResource(model.LeftIconResId);
			// When enabled the icon gets the color10 tint, and when disabled the color4 tint. The
			// icon stays visible either way.
			row.Icon.SetColorFilter(model.IsEnabled
				? new global::Android.Graphics.Color(ContextCompat.GetColor(row.ViewContext, Resource.Color.color10))
				: new global::Android.Graphics.Color(ContextCompat.GetColor(row.ViewContext, Resource.Color.color4)));
			row.Text.Text = model.Text;
			row.Layout.Enabled = model.IsEnabled;
		}

		/// <summary>
		/// The same IsEnabled flag that tints the icon decides whether the row counts as enabled.
		/// </summary>
		public override bool IsRowEnabled(int position)
		{
			var col = (LeftMenuFarmSelectionHeaderModel)Items[position];

			return col.IsEnabled;
		}
	}
}
