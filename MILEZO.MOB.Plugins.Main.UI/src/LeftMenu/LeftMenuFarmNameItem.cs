/*
 * Renders the left-menu row that shows a farm name, binding a LeftMenuFarmNameModel to a
 * LeftMenuFarmNameItemRowHolder inflated from its own layout. Binding mixes model data with
 * app-wide state. The tinted right icon shows only while the app service reports a selected farm.
 * The warning image shows only when the current user's Verified value is 0. Both services are
 * resolved once, in the constructor, from the shared container.
 */
using Android.Support.V4.Content;
using Android.Views;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Widget;
using System;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
	public class LeftMenuFarmNameItem : RecyclerViewItem<LeftMenuFarmNameModel, LeftMenuFarmNameItemRowHolder>
	{
		IMilezoAppService mAppService;
		MILEZOUserManager mUserManager;
		public LeftMenuFarmNameItem() : base()
		{
			mAppService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
			mUserManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
		}

		public override int GetHeaderViewType()
		{
			return 0;
		}

		public override int GetItemViewType(int position)
		{
			// View type 2 is returned for every position. It must stay distinct from the other row
			// kinds (3, 7 and 8 here) so the list hands back a holder of the matching class.
			return 2;
		}

		public override BaseRecyclerViewHolder NewViewHolder(ViewGroup parent, Action<int, BaseRecyclerViewHolder> viewClicked)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.left_menu_row_farm_name, parent, false);

			var holder = new LeftMenuFarmNameItemRowHolder(view, viewClicked);

			return holder;
		}

		public override void BindItemViewHolder(BaseRecyclerViewHolder holder, int position)
		{
			var row = holder as LeftMenuFarmNameItemRowHolder;
			var model = Items[position] as LeftMenuFarmNameModel;

			row.Icon.SetImageResource(model.RightIconResId);
			row.Icon.SetColorFilter(new global::Android.Graphics.Color(ContextCompat.GetColor(row.ViewContext, Resource.Color.color10)));
			// Gone removes the icon from the layout whenever no farm is selected, whatever
			// RightIconResId holds.
			row.Icon.Visibility = mAppService.HasSelectedFarm ? ViewStates.Visible : ViewStates.Gone;
			row.Text.Text = model.Text;
			var user = mUserManager.GetCurrentUser();
			// A missing user hides the warning. With a user, Verified 0 shows it and any other
			// value, for example 1, hides it.
			if (user != null)
			{
				row.WarningImage.Visibility = user.Verified == 0 ? ViewStates.Visible : ViewStates.Gone;
			}
			else
			{
				row.WarningImage.Visibility = ViewStates.Gone;
			}
			row.Layout.Enabled = model.IsEnabled;
		}

		/// <summary>
		/// Reads the same IsEnabled flag that binding copies onto the row layout, so the clickable
		/// state and the drawn state agree.
		/// </summary>
		public override bool IsRowEnabled(int position)
		{
			var col = (LeftMenuFarmNameModel)Items[position];

			return col.IsEnabled;
		}
	}
}
