/*
 * Adds the farm reselect item to the left navigation menu. Picking it hides the menu, if one is
 * given, and opens FarmReselectActivity. Its menu item is a LeftMenuFarmReselectItem holding one
 * text row with the no-farm message, not an icon row.
 */
using System;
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
using MILEZO.MOB.Plugins.Main.UI.Farms.Reselect;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
	public class FarmReselectEntry : MenuViewEntry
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
			get { return PluginEntryType.FarmReselect; }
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

				// Unlike the other menu entries, no ClearTop or NewTask flags are added, so the
				// activity starts with the default launch behaviour of the given context.
				var intent = new Intent(context, typeof(FarmReselectActivity));
				context.StartActivity(intent);
			}
			catch (Exception ex)
			{
				// A failure to hide the menu or start the activity is only logged, and the
				// returned task still succeeds.
				D.LogW("Activity invocation fail. {0}", ex);
			}
		}

		public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
		{
			return new LeftMenuFarmReselectItem
			{
				Header = null,
				Items = CreateLeftMenuItems(isSelected).ToList()
			};
		}

		private IEnumerable<LeftMenuFarmReselectModel> CreateLeftMenuItems(bool isSelected)
		{
			// The row sets only its text and the selection flag, with no icon or value.
			yield return new LeftMenuFarmReselectModel
			{
				Text = MainStrings.LeftMenu_NoFarm,
				IsSelected = isSelected
			};
		}
	}
}
