/*
 * Links the alarm feature into the left menu. InvokeMenuAsync closes the menu and opens the alarm
 * overview as a fresh task, passing on the reload flag from a notification bundle. CreateMenuView
 * builds a LeftMenuAlarmItem with a single row. Building that row starts an async count fetch,
 * whose result is posted to the handler's thread and written to the latest item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Alarms.Core.LeftMenu;
using MILEZO.MOB.Plugins.Alarms.Core.Resources;
using MILEZO.MOB.Plugins.Alarms.UI.LeftMenu;
using MILEZO.MOB.Plugins.Alarms.UI.Overview;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Alarms.UI.Entries
{
    /// <summary>
    /// The side-menu entry for the farm's alarms, also opened by an alarm push notification. Its
    /// row shows the number of open alarms, fetched again each time the row is built.
    /// </summary>
    public class AlarmMainEntry : MenuViewEntry
    {
        private LeftMenuAlarmItem mAlarmItem;
        private AlarmViewController mController;
        /// <summary>
        /// Last count fetched successfully; it keeps its previous value when a fetch fails.
        /// </summary>
        private int mActiveAlarmCount = 0;
        /// <summary>
        /// A Handler made without a Looper binds to the thread that constructs this entry.
        /// </summary>
        private Handler mHandler;

        public override bool IsPluginEntry
        {
            get { return true; }
        }

        public override PluginEntryType Type
        {
            get { return PluginEntryType.Alarm; }
        }

        public AlarmMainEntry()
        {
            mController = AppState.Instance.Container.GetInstance<AlarmViewController>();
            mHandler = new Handler();
        }

        public override async Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
        {
            try
            {
                if (menu != null)
                {
                    await menu.HideAsync();
                }

                var intent = new Intent(context, typeof(AlarmOverviewActivity));
                // The push notification asks for a reload from the server.
                if (bundle != null)
                {
                    // A bundle without the key gives false.
                    intent.PutExtra(AlarmOverviewActivity.BUNDLE_NEED_RELOAD, bundle.GetBoolean("needreload"));
                }
                // Together these flags clear the existing task, so the overview starts with no
                // activities behind it.
                intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                context.StartActivity(intent);
            }
            catch (Exception e)
            {
                // Any failure is only logged; the caller gets a completed task.
                D.LogW("Activity invocation fail. {0}", e);
            }
        }

        public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
        {
            mAlarmItem = new LeftMenuAlarmItem()
            {
                Header = null,
                Items = CreateLeftMenuItems(isSelected).ToList()
            };

            return mAlarmItem;
        }

        /// <summary>
        /// An iterator: nothing here runs until the list is enumerated, and the count fetch after
        /// the yield runs only because ToList reads it to the end.
        /// </summary>
        private IEnumerable<LeftMenuRowInfo<string>> CreateLeftMenuItems(bool isSelected)
        {
            var appService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
            var userManager = AppState.Instance.Container.GetInstance<MILEZOUserManager>();
            var user = userManager.GetCurrentUser();
            // Unverified users, or users without a selected farm, get the row disabled.
            bool isEnabled = !(user != null && (user.Verified.Value == 0 || !appService.HasSelectedFarm));

            // isEnabled above leaves the row enabled for a null user; a verified user with no
            // selected farm gets false.
            yield return new LeftMenuRowInfo<string>() { LeftIconResId = Resource.Drawable.ico_menu_alarm, Text = AlarmStrings.LefMenu_Alarm, Value = "AlarmCore", IsEnabled = isEnabled, IsSelected = isSelected };

            // The row first shows the last known count; the fetch posts the new one.
            UpdateRightText();
        }

        private async void UpdateRightText()
        {
            MilezoEventArgs<int> e = await mController.GetActiveAlarmCount();

            if (e.IsSuccess)
            {
                mActiveAlarmCount = e.Data;
                mHandler.Post(() =>
                {
                    // The item may have been rebuilt since the fetch started; the current one gets
                    // the count.
                    if (mAlarmItem != null)
                    {
                        mAlarmItem.UpdateActiveAlarmCount(mController.GetActiveAlarmCountString(mActiveAlarmCount));
                    }
                });
            }
        }
    }
}
