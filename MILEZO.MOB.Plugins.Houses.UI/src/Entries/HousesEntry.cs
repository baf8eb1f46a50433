/*
 * Provides the Houses entry of the left navigation menu. InvokeMenuAsync closes the menu and then
 * starts HousesActivity as the root of a fresh task. CreateMenuView builds a header-less menu item
 * holding one row. That row is disabled while the current user is unverified or no farm is
 * selected. The user manager and app service are resolved from the app container each time the row
 * is built, so the enabled state follows the current login and farm choice.
 */
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.Plugins.Houses.UI.Overview;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Resource = MILEZO.MOB.Plugins.Houses.UI.Resource;

namespace MILEZO.MOB.Plugins.Houses.UI.Entries
{
    public class HousesEntry : MenuViewEntry
    {
        #region Properties
        public override bool IsPluginEntry => true;

        public override PluginEntryType Type => PluginEntryType.Houses;
        #endregion

        #region Public Methods
        public override async Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
        {
            try
            {
                // A null menu is allowed and simply skips hiding; hiding is awaited so the menu
                // closes before the new screen starts.
                if (menu != null)
                    await menu.HideAsync();
                var intent = new Intent(context, typeof(HousesActivity));
                // ClearTask together with NewTask removes the activities already in the task,
                // which leaves HousesActivity as the only screen on the back stack.
                intent.AddFlags(ActivityFlags.ClearTask);
                intent.AddFlags(ActivityFlags.NewTask);

                context.StartActivity(intent);
            }
            catch (Exception ex)
            {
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

        /// <summary>
        /// This is a lazy iterator: the container lookups run only when it is enumerated, which the
        /// ToList call in CreateMenuView does at once.
        /// </summary>
        private IEnumerable<LeftMenuRowInfo<string>> CreateLeftMenuItems(bool isSelected)
        {
            var appService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
            var milezoUserManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();

            var currentUser = milezoUserManager.GetCurrentUser();

            // For example, Verified 1 with no farm selected, or Verified 0 with any farm state,
            // gives the disabled row. A null user skips this branch and gets the enabled row.
            if (currentUser != null && (currentUser.Verified == 0 || !appService.HasSelectedFarm))
            {
                yield return new LeftMenuRowInfo<string>
                {
                    LeftIconResId = Resource.Drawable.ico_menu_house,
                    Text = HousesStrings.LefMenu_Houses,
                    Value = "HousesCore",
                    IsEnabled = false,
                    IsSelected = isSelected
                };
                // Stops here so the disabled row is the only row produced.
                yield break;
            }

            yield return new LeftMenuRowInfo<string>
            {
                LeftIconResId = Resource.Drawable.ico_menu_house,
                Text = HousesStrings.LefMenu_Houses,
                Value = "HousesCore",
                IsEnabled = true,
                IsSelected = isSelected
            };
        }
        #endregion Public Methods
    }
}
