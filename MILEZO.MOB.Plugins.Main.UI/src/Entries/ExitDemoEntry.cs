/*
 * Adds a left-menu row for leaving demo mode and asks for confirmation in an alert when it is
 * tapped. Confirming signs the user out through the app service and restarts at the welcome screen
 * in a fresh task. The returned task then ends as Positive; it ends as Negative on cancel, or as
 * canceled when the alert is dismissed without a button. The three handlers share one completion
 * source and a clicked flag, so the task is finished exactly once.
 */
using Android.Content;
using Android.OS;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.Plugins.Main.UI.Welcome;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using DialogButtonType = Android.Content.DialogButtonType;

namespace MILEZO.MOB.Plugins.Main.UI.Entries
{
    /// <summary>
    /// Defines exit demo entry
    /// </summary>
    public class ExitDemoEntry : MenuViewEntry
    {
        /// <summary>
        /// Gets a value indicating whether this instance is plugin entry.
        /// </summary>
        public override bool IsPluginEntry => false;

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public override PluginEntryType Type => PluginEntryType.ExitDemo;

        /// <summary>
        /// Invokes the menu asynchronous.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="menu">The menu.</param>
        /// <param name="bundle">The bundle.</param>
        public override Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
        {
            // Either button sets this flag before the alert's dismiss fires, so the dismiss
            // handler does not try to cancel a task that a button has already finished or is about
            // to finish. Completing a TaskCompletionSource twice throws.
            var buttonClicked = false;

            var tcs = new TaskCompletionSource<DialogButtonType>();

            EventHandler<DialogClickEventArgs> okHandler = async (s, eEvent) =>
            {
                if (menu != null)
                {
                    menu.IsLoading = true;
                }

                // The flag is set before the await, so a dismiss that arrives while sign-out runs
                // sees the click and leaves the task alone.
                buttonClicked = true;

                var appService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
                await appService.SignOut();

                if (menu != null)
                {
                    menu.IsLoading = false;
                }

                var intent = new Intent(context, typeof(WelcomeActivity));
                // ClearTask together with NewTask makes the welcome activity the root of a new
                // task and removes the existing activities, so Back cannot return to the demo
                // screens.
                intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                context.StartActivity(intent);
                tcs.SetResult(DialogButtonType.Positive);
            };

            EventHandler<DialogClickEventArgs> cancliHandler = (s, eEvent) =>
            {
                buttonClicked = true;
                tcs.SetResult(DialogButtonType.Negative);
            };

            EventHandler<DialogDismissEventArgs> dismissHandler = (s, eEvent) =>
            {
                // A dismiss with no earlier click means the alert was closed some other way, such
                // as a touch outside, and the caller's await ends as canceled.
                if (!buttonClicked && !tcs.Task.IsCompleted)
                {
                    tcs.SetCanceled(); // Close by touch outside
                }
            };

            var activity = context as BaseActivity;
            activity.CreateAndShowAlert(Strings.App_Confirmation
                , Strings.ExitDemo_Confirmation_Message
                , Strings.App_OK
                , okHandler
                , Strings.App_Cancel
                , cancliHandler
                , null
                , null
                , dismissHandler);

            return tcs.Task;
        }

        /// <summary>
        /// Creates the menu view.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="isSelected">if set to <c>true</c> [is selected].</param>
        /// <returns></returns>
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
            yield return new LeftMenuRowInfo<string>
            {
                LeftIconResId = Resource.Drawable.ico_menu_exitdemo,
                Text = MainStrings.LeftMenu_ExitDemo,
                Value = "MainCore",
                IsSelected = isSelected
            };
        }
    }
}
