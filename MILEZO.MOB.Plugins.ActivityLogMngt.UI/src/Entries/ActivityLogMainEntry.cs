/*
 * Plugs the activity log into the left navigation menu as a single menu row and, when invoked,
 * opens the activity log overview. CreateMenuView wraps the row from CreateLeftMenuItems in a menu
 * item without a header. InvokeMenuAsync hides the menu before starting the overview as the root
 * of a new task.
 */
using Android.Content;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using MILEZO.MOB.Data.Users;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Entries
{
  public class ActivityLogMainEntry : MenuViewEntry
  {
    public override bool IsPluginEntry
    {
      get { return true; }
    }

    public override PluginEntryType Type
    {
      get { return PluginEntryType.ActivityLog; }
    }

    public override async Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Android.OS.Bundle bundle = null)
    {
      try
      {
        if (menu != null)
        {
          await menu.HideAsync();
        }
        // NewTask together with ClearTask clears the existing task, so pressing back on the
        // overview does not return to the previous screen.
        var intent = new Intent(context, typeof(ActivityLogOverviewActivity));
        intent.AddFlags(ActivityFlags.NewTask);
        intent.AddFlags(ActivityFlags.ClearTask);
        context.StartActivity(intent);
      }
      catch (Exception ex)
      {
        // Exceptions are passed to D.LogW rather than rethrown, so the returned task completes
        // normally.
        D.LogW("Activity invocation fail. {0}", ex);
      }
    }

    public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
    {
      var item = new LeftMenuItem<string>
      {
        Header = null,
        Items = CreateLeftMenuItems(isSelected).ToList()
      };

      return item;
    }

    IEnumerable<LeftMenuRowInfo<string>> CreateLeftMenuItems(bool isSelected)
    {
      var appService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
      var userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
      var user = userManager.GetCurrentUser();
      if (user != null)
      {
        // The row stays visible but disabled for an unverified user (Verified equal to 0) or when
        // no farm is selected; with no current user it is enabled.
        if (user.Verified.Value == 0 || !appService.HasSelectedFarm)
        {
	        yield return new LeftMenuRowInfo<string>() { LeftIconResId = Resource.Drawable.ico_menu_activity_log, Text = ActivityLogMngtStrings.LefMenu_ActivityLogManagement, Value = "ActivityLogCore", IsEnabled = false, IsSelected = isSelected };
          yield break;
        }
      }

      // Each path yields exactly one row, so the menu item always holds a single entry.
      yield return new LeftMenuRowInfo<string>() { LeftIconResId = Resource.Drawable.ico_menu_activity_log, Text = ActivityLogMngtStrings.LefMenu_ActivityLogManagement, Value = "ActivityLogCore", IsEnabled = true, IsSelected = isSelected };
    }
  }
}
