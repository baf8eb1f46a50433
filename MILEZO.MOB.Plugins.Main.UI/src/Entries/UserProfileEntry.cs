/*
 * Provides the profile row of the left menu and the action behind it. CreateMenuView builds an
 * item whose single row shows the signed-in user's name, user type and picture. If nobody is
 * signed in or essential data is not yet loaded, it builds an item with no rows instead. Invoking
 * the entry hides the menu, then opens the profile screen for a signed-in user or the account
 * creation screen otherwise.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using MILEZO.MOB.Plugins.Main.Core.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Users.CreateAccount;
using MILEZO.MOB.Plugins.Main.UI.Users.Profile;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    /// <summary>
    /// Defines user profile entry
    /// </summary>
    public class UserProfileEntry : MenuViewEntry
    {
        #region Variables
        /// <summary>
        /// These fields hold the last item and row built by CreateMenuView; GetUserProfile writes
        /// into the row held here.
        /// </summary>
        private LeftMenuProfileItem mProfileItem;
        private LeftMenuProfileModel mProfileRow;
        private UserProfileEntryController mController;
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether this instance is plugin entry.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is plugin entry; otherwise, <c>false</c>.
        /// </value>
        public override bool IsPluginEntry => false;

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public override PluginEntryType Type => PluginEntryType.UserProfile;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UserProfileEntry" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public UserProfileEntry(UserProfileEntryController controller)
        {
            mController = controller;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Invokes the menu asynchronous.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="menu">The menu.</param>
        /// <param name="bundle">The bundle.</param>
        public override async Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
        {
            try
            {
                if (menu != null)
                {
                    await menu.HideAsync();
                }

                // Sign-in state is read when the row is tapped, not when it was built.
                if (mController.IsSignIn())
                {
                    var intent = new Intent(context, typeof(UserProfileActivity));
                    // A signed-in user lands on the profile screen as the root of a fresh task,
                    // which clears the current activities. The create-account screen is instead
                    // pushed onto the existing stack.
                    intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                    context.StartActivity(intent);
                }
                else
                {
                    var intent = new Intent(context, typeof(CreateAccountActivity));
                    context.StartActivity(intent);
                }
            }
            catch (Exception e)
            {
                // Failures, including one from hiding the menu, are logged as warnings and
                // swallowed, so callers never see an exception from this method.
                D.LogW("Activity invocation fail. {0}", e);
            }
        }

        /// <summary>
        /// Creates the menu view.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="isSelected">if set to <c>true</c> [is selected].</param>
        /// <returns></returns>
        public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
        {
            mProfileItem = new LeftMenuProfileItem
            {
                Header = null,
                Items = CreateLeftMenuProfileItems(context, isSelected)
            };

            return mProfileItem;
        }
        #endregion

        #region Private Methods
        private List<LeftMenuProfileModel> CreateLeftMenuProfileItems(Context context, bool isSelected)
        {
            var list = new List<LeftMenuProfileModel>();

            // Both checks must pass for a row to appear; otherwise the list is empty and the menu
            // item has no rows.
            if (mController.IsSignIn() && mController.IsEssentialDataLoaded())
            {
                // A fresh row is created before GetUserProfile, which fills this field, so the
                // selection flag is then set on the filled row.
                mProfileRow = new LeftMenuProfileModel();

                GetUserProfile(context);

                mProfileRow.IsSelected = isSelected;

                list.Add(mProfileRow);
            }

            return list;
        }

        private void GetUserProfile(Context context)
        {
            var profileInfo = mController.GetUserProfile();
            if (profileInfo != null)
            {
                mProfileRow.Text1 = profileInfo.Name;
                mProfileRow.Text2 = profileInfo.UserType;

                // Without a stored image path, the bundled unknown-profile drawable is used.
                // Otherwise the picture is decoded from the file path, and BitmapFactory returns
                // null when that file cannot be decoded.
                if (string.IsNullOrEmpty(profileInfo.ProfileImagePath))
                {
                    mProfileRow.LeftIcon = BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.ico_menu_unknownprofile);
                }
                else
                {
                    mProfileRow.LeftIcon = BitmapFactory.DecodeFile(profileInfo.ProfileImagePath);
                }
            }
            else
            {
                // A missing profile still yields a row, with blank texts and the default picture.
                mProfileRow.Text1 = string.Empty;
                mProfileRow.Text2 = string.Empty;
                mProfileRow.LeftIcon = BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.ico_menu_unknownprofile);
            }
        }
        #endregion
    }
}
