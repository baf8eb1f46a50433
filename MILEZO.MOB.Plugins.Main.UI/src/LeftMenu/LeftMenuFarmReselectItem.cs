/*
 * Renders the left-menu row for picking a farm again, binding only the text and the enabled state
 * of a LeftMenuFarmReselectModel onto a holder inflated from its own layout. It needs no services,
 * and it reports view type 3 so the list keeps these rows apart from the other menu row kinds.
 */
using Android.Views;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using System;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmReselectItem : RecyclerViewItem<LeftMenuFarmReselectModel, LeftMenuFarmReselectItemRowHolder>
	{
		public LeftMenuFarmReselectItem() : base()
		{
		}

		public override int GetHeaderViewType()
		{
			return 0;
		}

		public override int GetItemViewType(int position)
		{
			// This constant must not clash with the other left-menu items (2, 7, 8), or recycled
			// holders of the wrong class would reach BindItemViewHolder.
			return 3;
		}

		public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_reselect_farm, parent, false);

			var holder = new LeftMenuFarmReselectItemRowHolder(view, viewClicked);

			return holder;
		}

		public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
		{
			var row = holder as LeftMenuFarmReselectItemRowHolder;
			var model = Items[position] as LeftMenuFarmReselectModel;

			row.Text.Text = model.Text;
			row.Layout.Enabled = model.IsEnabled;
		}

		/// <summary>
		/// Uses a direct cast, so an item of another type at this position throws instead of
		/// yielding null.
		/// </summary>
		public override bool IsRowEnabled(int position)
		{
			var col = (LeftMenuFarmReselectModel)Items[position];

			return col.IsEnabled;
		}
	}
}
