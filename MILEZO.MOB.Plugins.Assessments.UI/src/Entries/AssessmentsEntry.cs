/*
 * Adds the assessment feature to the left navigation menu. It builds a single menu row, which is
 * disabled for an unverified user or when no farm is selected. When the row is chosen, it hides
 * the menu and opens the assessment card screen as the root of a new task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Assessments.UI.Cards;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.MOB.UI.Plugins.Entries.Menus;

namespace MILEZO.MOB.Plugins.Assessments.UI.Entries
{
	public class AssessmentsEntry : MenuViewEntry
	{
		public override bool IsPluginEntry => true;
		public override PluginEntryType Type => PluginEntryType.Assessment;

		public override async Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
		{
			try
			{
				if (menu != null)
					await menu.HideAsync();

				var intent = new Intent(context, typeof(AssessmentCardActivity));
				// ClearTask together with NewTask clears the existing back stack, so the
				// assessment screen becomes the only activity in its task.
				intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
				context.StartActivity(intent);
			}
			catch (Exception ex)
			{
				global::MOB.Common.Util.D.LogW("Activity invocation fail. {0}", ex);
			}
		}

		public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
		{
			return new LeftMenuItem<string>
			{
				Header = null,
				Items = CreateLeftMenuItems(isSelected).ToList()
			};
		}

		private IEnumerable<LeftMenuRowInfo<string>> CreateLeftMenuItems(bool isSelected)
		{
			var appService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
			var userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
			var user = userManager.GetCurrentUser();
			// With no current user both flags stay false and the row is enabled. For example, a
			// user with Verified 0 gets a disabled row whatever the farm state.
			var isUserUnverified = user != null && user.Verified == 0;
			var isDisabled = user != null && (isUserUnverified || !appService.HasSelectedFarm);
			yield return new LeftMenuRowInfo<string>
			{
				LeftIconResId = Resource.Drawable.ico_menu_health_assessment,
				Text = AssessmentStrings.LeftMenu_Assessment,
				Value = "AssessmentCore",
				IsEnabled = !isDisabled,
				IsSelected = isSelected
			};
		}
	}
}
