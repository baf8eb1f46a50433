/*
 * Renders one selectable farm row in the left menu from a LeftMenuFarmSelectionModel. Binding sets
 * both icons and the text and enables the layout. The right icon shows only on the farm whose
 * IsSelected flag is set, and it is removed from the layout on all other rows. The item uses view
 * type 8.
 */
using Android.Views;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmSelectionItem : RecyclerViewItem<LeftMenuFarmSelectionModel, LeftMenuFarmSelectionItemRowHolder>
	{
		public LeftMenuFarmSelectionItem() : base()
		{
		}

		public override int GetHeaderViewType()
		{
			return 0;
		}

		public override int GetItemViewType(int position)
		{
			return 8;
		}

		public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_select_farm, parent, false);

			var holder = new LeftMenuFarmSelectionItemRowHolder(view, viewClicked);

			return holder;
		}

		public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
		{
			var row = holder as LeftMenuFarmSelectionItemRowHolder;
			var model = Items[position] as LeftMenuFarmSelectionModel;

			row.LeftIcon.SetImageResource(model.LeftIconResId);
			row.RightIcon.SetImageResource(model.RightIconResId);
			// Gone, not Invisible, so unselected rows free the icon's space. The image is still
			// assigned first, so toggling IsSelected later needs only a rebind.
			row.RightIcon.Visibility = model.IsSelected ? ViewStates.Visible : ViewStates.Gone;
			row.Text.Text = model.Text;
			row.Layout.Enabled = model.IsEnabled;
		}

		/// <summary>
		/// A direct cast means a wrong model type at this position throws here.
		/// </summary>
		public override bool IsRowEnabled(int position)
		{
			var col = (LeftMenuFarmSelectionModel)Items[position];

			return col.IsEnabled;
		}
	}
}
