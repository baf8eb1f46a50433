/*
 * Shows the current farm in the left navigation menu and opens FarmSetupActivity when picked. The
 * menu row depends on three cases: an unverified user gets a disabled prompt, a user with a
 * selected farm sees that farm's name and device icon, and anything else gets an enabled prompt to
 * create the first farm. The app and database services arrive through the constructor and are used
 * only when the row is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.OS;
using Android.Views;

using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.UI;

using MILEZO.MOB.UI.Plugins.Entries.Menus;

using MILEZO.MOB.UI.Common.Controls.MultipleList;

using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Setup;
using MOB.Common.DB;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    public class FarmSetupEntry : MenuViewEntry
    {
        /// <summary>
        /// Supplies the selected farm, which is read inside a readable unit of work from
        /// mDbService.
        /// </summary>
        private IMilezoAppService mAppService = null;
        private IDatabaseService mDbService = null;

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
            get { return PluginEntryType.FarmSetup; }
        }

		/// <summary>
		/// Both services are stored as given with no null check, so a missing service only shows up
		/// when the menu row is built.
		/// </summary>
		public FarmSetupEntry(IMilezoAppService appService, IDatabaseService dbService)
        {
            mAppService = appService;
            mDbService = dbService;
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

                // Invoke setup farm activity
                var intent = new Intent(context, typeof(FarmSetupActivity));
                // ClearTop reuses an existing setup activity and closes the activities above it,
                // and NewTask permits starting from a context that is not an Activity.
                intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                context.StartActivity(intent);
            }
            catch (Exception ex)
            {
                D.LogW("Activity invocation fail. {0}", ex);
            }
        }

        public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
        {
            // No header. ToList runs the iterator to its end at once, which also disposes the
            // database unit of work before the item is returned.
            return new LeftMenuFarmNameItem
            {
                Header = null,
                Items = CreateLeftMenuFarmNameItems().ToList()
            };
        }

        private IEnumerable<LeftMenuFarmNameModel> CreateLeftMenuFarmNameItems()
        {
            // If user is unverified, do not allow to create a farm (bridge implementation)
            var userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
            // The user manager is resolved from the app container each time the row is built, so
            // the row reflects the current user.
            var user = userManager.GetCurrentUser();
            // Only a known user with Verified equal to 0 is blocked. A null user falls through to
            // the farm lookup below.
            if (user != null && user.Verified == 0)
            {
                yield return new LeftMenuFarmNameModel
                {
                    RightIconResId = Resource.Drawable.ico_menu_farm,
                    Text = MILEZO.MOB.Core.Resources.Strings.ConfirmYourAccountToCreateFarm,
                    IsEnabled = false
                };

                // Ends the sequence so that no farm row follows the disabled prompt.
                yield break;
            }

            // Because this method is an iterator, the unit of work stays open only while the
            // sequence is enumerated and is disposed when enumeration finishes or is abandoned.
            using (DatabaseUnitOfWork readableDb = this.mDbService.CreateReadable())
            {
                Farm selectedFarm = mAppService.GetSelectedFarm(readableDb);
                if (selectedFarm != null)
                {
                    yield return new LeftMenuFarmNameModel
                    {
                        RightIconResId = selectedFarm.HasDevice ? Resource.Drawable.ico_menu_farm_bfn_connect : Resource.Drawable.ico_menu_farm,
                        Text = selectedFarm.Name,
                        IsEnabled = true
                    };
                }
                else
                {
                    // With no selected farm, the row stays enabled and invites the user to create
                    // the first farm.
                    yield return new LeftMenuFarmNameModel
                    {
                        RightIconResId = Resource.Drawable.ico_menu_farm,
                        Text = MILEZO.MOB.Core.Resources.Strings.TapToCreateFirstFarm,
                        IsEnabled = true
                    };
                }
        }
    }
}
}
