/*
 * Adds an about item to the left navigation menu and opens AboutActivity when it is picked.
 * InvokeMenuAsync hides the menu first, if one is given, and then starts the activity, while
 * CreateMenuView builds the single-row menu item that stands for this entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.OS;
using Android.Views;

using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Plugins.Entries.Menus;

using MILEZO.MOB.UI.Common.Controls.MultipleList;

using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.About;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
	public class AboutEntry : MenuViewEntry
	{
		/* PROPERTIES */
		public override bool IsPluginEntry
		{
			get
			{
				return false;
			}
		}

		public override PluginEntryType Type
		{
			get { return PluginEntryType.About; }
		}

		/* Handler when menu is invoked */
		/// <summary>
		/// You must implement the method and invoke IMilezoNavigationMenu with HideAsync()
		/// then set your desired behaviour.
		/// </summary>
		/// <returns>The menu async.</returns>
		/// <param name="context">Context.</param>
		/// <param name="menu">Menu.</param>
		/// <param name="bundle">Bundle.</param>
		public async override Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
		{
			try
			{
				// Hide menu
				if (menu != null)
				{
					await menu.HideAsync();
				}

				var intent = new Intent(context, typeof(AboutActivity));
				// ClearTop brings an existing AboutActivity forward by closing the activities
				// above it instead of stacking a second copy, and NewTask lets the start work from
				// a context that is not an Activity.
				intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
				context.StartActivity(intent);
			}
			catch (System.Exception ex)
			{
				// A failure while hiding the menu or starting the activity is only logged as a
				// warning, so the awaited task still completes normally for the caller.
				D.LogW("Activity invocation fail. {0}", ex);
			}
		}

		public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
		{
			// No header, and the item holds exactly one row, which CreateLeftMenuItems produces
			// and ToList copies into a list.
			return new LeftMenuItem<string>
			{
				Header = null,
				Items = CreateLeftMenuItems(isSelected).ToList()
			};
		}

		private IEnumerable<LeftMenuRowInfo<string>> CreateLeftMenuItems(bool isSelected)
		{
			// The row's Value is the fixed string "MainCore", and isSelected is passed straight
			// through so the row can show its highlight when this entry is current.
			yield return new LeftMenuRowInfo<string>
			{
				LeftIconResId = Resource.Drawable.ico_menu_about,
				Text = MainStrings.LeftMenu_About,
				Value = "MainCore",
				IsSelected = isSelected
			};
		}
	}
}
