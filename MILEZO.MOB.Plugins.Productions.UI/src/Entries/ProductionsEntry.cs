/*
 * Adds the productions overview to the left navigation menu and opens the overview screen when
 * that menu entry is invoked. InvokeMenuAsync hides the menu first, then starts
 * ProductionsOverviewActivity as a fresh task, passing on an optional location id from the bundle.
 * CreateMenuView builds a menu item with a single row, and the row's enabled state depends on the
 * current user and on whether the app service has a selected farm.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Productions.UI.Overview;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Core.App;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Productions.UI.Entries
{
    public class ProductionsEntry : MenuViewEntry
    {
        public override bool IsPluginEntry => true;

        public override PluginEntryType Type => PluginEntryType.Productions;

        //This method will be overrider instead of InvokeActivityAsync()
        public override async Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
        {
            try
            {
                if (menu != null)
                {
                    // The menu is hidden and awaited before the new activity starts.
                    await menu.HideAsync();
                }
                var intent = new Intent(context, typeof(ProductionsOverviewActivity));
                if (bundle != null)
                {
                    // Bundle.GetString returns null when the "locationId" key is absent, so the
                    // extra can be null.
                    string locationId = bundle.GetString("locationId");
                    intent.PutExtra(ProductionsOverviewActivity.BUNDLE_TAG_LOCATION_ID, locationId);
                }
                // NewTask together with ClearTask clears the existing task, which makes the
                // overview the root screen, so Back does not return to the screens that were open
                // before.
                intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                context.StartActivity(intent);              
            }
            catch (System.Exception e)
            {
                // Failures are logged as a warning and are not rethrown, so the awaiting caller
                // always completes normally.
                D.LogW("Activity invocation fail. {0}", e);
            }
        }

        public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
        {
            var recyclerView = new LeftMenuItem<string>()
            {
                Header = null,
                Items = CreateLeftMenuItems(isSelected).ToList()
            };
            return recyclerView;
        }

        private IEnumerable<LeftMenuRowInfo<string>> CreateLeftMenuItems(bool isSelected)
        {
            var appService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
            var userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
            var user = userManager.GetCurrentUser();
            // With no current user the row stays enabled. A user with Verified == 0 disables it,
            // and so does a verified user while no farm is selected.
            var isDisabled = user != null && (user.Verified == 0 || !appService.HasSelectedFarm);
            // The method yields exactly one row, tagged with the value "ProductionsCore" and
            // carrying the caller's selection state.
            yield return new LeftMenuRowInfo<string>() { LeftIconResId = Resource.Drawable.ico_menu_production_overview, Text = ProductionsStrings.LeftMenu_ProductionsOverview, Value = "ProductionsCore", IsEnabled = !isDisabled, IsSelected = isSelected};
        }
    }
}
