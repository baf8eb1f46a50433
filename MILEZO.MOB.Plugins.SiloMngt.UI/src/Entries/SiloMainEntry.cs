/*
 * Builds the silo-management plugin's left-menu entry and the entries that open silo screens.
 * SiloMainEntry shows one menu row, disabled when the current user is unverified or has no farm
 * selected. It then fetches the warning count asynchronously and posts the new count text to that
 * row. Five activity entries share one pattern: an add or edit type from the bundle picks a New or
 * Edit activity, started for a result. SiloSelectionEntry opens a silo input dialog whose result
 * goes back to the calling fragment under the given request code.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using Android.OS;
using Android.Content;
using Android.Support.V7.Widget;

using SimpleInjector;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Util;

using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;

using MILEZO.MOB.Common.Plugins;

using MILEZO.MOB.Data.Users;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins.Entries.Menus;

using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.LeftMenu;
using MILEZO.MOB.Plugins.SiloMngt.UI.Overview;
using MILEZO.MOB.Plugins.SiloMngt.UI.LeftMenu;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Cleaning;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Entries
{
    /// <summary>
    /// Left-menu entry for silo management; it keeps the row it built so a warning count that
    /// arrives later can update it in place.
    /// </summary>
    public class SiloMainEntry : MenuViewEntry
    {
        /// <summary>
        /// Set by CreateMenuView and replaced on each rebuild, so count updates only reach the most
        /// recently built row.
        /// </summary>
        private LeftMenuSiloItem mSiloItem;
        private SiloViewController mController;
        /// <summary>
        /// Last successfully fetched warning count; it starts at 0, and each rebuild of the menu
        /// row shows this cached value until the new fetch completes.
        /// </summary>
        private int mWarningCount = 0;
        /// <summary>
        /// A Handler created with no arguments posts to the looper of the constructing thread,
        /// which is where the row update in UpdateUiWarningCount runs.
        /// </summary>
        private Handler mHandler;

        public override bool IsPluginEntry
        {
            get { return true; }
        }

        public override PluginEntryType Type
        {
            get { return PluginEntryType.Silo; }
        }

        public SiloMainEntry()
        {
            mController = AppState.Instance.Container.GetInstance<SiloViewController>();
            mHandler = new Handler();
            mWarningCount = 0;
        }

        /// <summary>
        /// Posts the update instead of running it directly, because UpdateRightText may resume on
        /// another thread; the null check covers a count that arrives before any row has been
        /// built.
        /// </summary>
        private void UpdateUiWarningCount()
        {
            mHandler.Post(() => 
            {
                if (mSiloItem != null)
                {
                    mSiloItem.UpdateSiloWarningCount(mController.GetWarningCountString(mWarningCount));
                }
            });
        }

        /// <summary>
        /// Hides the menu first, then starts the overview activity, forwarding an optional
        /// "orderid" bundle value under the overview's own key.
        /// </summary>
        public async override Task InvokeMenuAsync(Context context, IMilezoNavigationMenu menu, Bundle bundle = null)
        {
            try
            {
                if (menu != null) await menu.HideAsync();

                // Show silo
                var intent = new Intent(context, typeof(SiloOverviewActivity));
                if (bundle != null)
                {
                    var orderId = bundle.GetString("orderid");
                    intent.PutExtra(SiloOverviewActivity.BUNDLE_ORDER_ID, orderId);
                }
                // NewTask together with ClearTask clears the existing task, so the overview
                // becomes its root and Back does not return to earlier screens.
                intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                context.StartActivity(intent);
            }
            catch (Exception e)
            {
                // Failures are only logged; the returned task still completes normally, so callers
                // never see the exception.
                D.LogW("Activity invocation fail. {0}", e);
            }
        }

        /// <summary>
        /// The object initializer runs CreateLeftMenuItems(...).ToList() before mSiloItem is
        /// assigned, so the warning fetch starts while the field may still hold the previous row.
        /// </summary>
        public override IRecyclerViewItem CreateMenuView(Context context, bool isSelected)
        {
            mSiloItem = new LeftMenuSiloItem()
            {
                Header = null,
                Items = CreateLeftMenuItems(isSelected).ToList()
            };

            return mSiloItem;
        }

        /// <summary>
        /// Iterator that yields exactly one row; the code after the yield, the warning fetch, runs
        /// only when the caller enumerates to the end, which ToList in CreateMenuView does.
        /// </summary>
        private IEnumerable<LeftMenuSiloModel> CreateLeftMenuItems(bool isSelected)
        {
            // Check if user verified and farm selected
            IMilezoAppService service = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<IMilezoAppService>();
            MILEZOUserManager uManager = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<MILEZOUserManager>();
            var user = uManager.GetCurrentUser();
            // The row is disabled only for a known user who is unverified (Verified 0) or has no
            // selected farm; with no current user it stays enabled. Example: Verified 1 and a farm
            // selected gives IsEnabled true.
            if (user != null && (user.Verified.Value == 0 || !service.HasSelectedFarm))
            {
                yield return (new LeftMenuSiloModel()
                {
                    LeftIconResId = Resource.Drawable.ico_menu_silo_management,
                    Text = SiloMngtStrings.LefMenu_SiloManagement,
                    RightText = mController.GetWarningCountString(mWarningCount),
                    IsEnabled = false,
                    IsSelected = isSelected
                });
            }
            else
            {
                yield return (new LeftMenuSiloModel()
                {
                    LeftIconResId = Resource.Drawable.ico_menu_silo_management,
                    Text = SiloMngtStrings.LefMenu_SiloManagement,
                    RightText = mController.GetWarningCountString(mWarningCount),
                    IsEnabled = true,
                    IsSelected = isSelected
                });
            }

            // Placed after the yield so that each full enumeration triggers a fresh warning-count
            // fetch.
            UpdateRightText();
        }

        /// <summary>
        /// async void, so the caller never awaits it; a failed result leaves mWarningCount
        /// unchanged and the row keeps its previous text.
        /// </summary>
        async void UpdateRightText()
        {
            MilezoEventArgs<int> e = await mController.GetWarningCount();

            if (e.IsSuccess)
            {
                mWarningCount = e.Data;
                UpdateUiWarningCount();
            }
        }
    }

    /// <summary>
    /// Opens the add or edit screen for silo cleanings; the four entries that follow repeat this
    /// logic with their own activities and resource ids.
    /// </summary>
    public class SiloCleaningEntry : MILEZO.MOB.UI.Plugins.Entries.Activities.BaseActivityEntry
    {
        public override string ResourceId
        {
            get { return "silos/cleanings"; }
        }

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                // TYPE picks add or edit; ACTIVITY_ID defaults to an empty string and is forwarded
                // only for edits.
                int type = bundle.GetInt(TYPE);
                string id =  bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                // StartActivityForResult needs an Activity, so the result comes back to the
                // caller's OnActivityResult with the add or edit request code.
                var activity = context as Android.App.Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(CleaningNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(CleaningEditActivity));
                    intent.PutExtra(CleaningEditActivity.BUNDLE_ID, id);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                activity.StartActivityForResult(intent, requestCode);
            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Same add/edit dispatch as SiloCleaningEntry, for feed deliveries.
    /// </summary>
    public class SiloFeedDeliveryEntry : MILEZO.MOB.UI.Plugins.Entries.Activities.BaseActivityEntry
    {
        public override string ResourceId
        {
            get { return "silos/feeddeliveries"; }
        }

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                int type = bundle.GetInt(TYPE);
                string id = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                var activity = context as Android.App.Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(FeedDeliveryNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(FeedDeliveryEditActivity));
                    intent.PutExtra(FeedDeliveryEditActivity.BUNDLE_ID, id);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                activity.StartActivityForResult(intent, requestCode);
            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Same add/edit dispatch as SiloCleaningEntry, for fill levels.
    /// </summary>
    public class SiloFillLevelEntry : MILEZO.MOB.UI.Plugins.Entries.Activities.BaseActivityEntry
    {
        public override string ResourceId
        {
            get { return "silos/filllevels"; }
        }

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                int type = bundle.GetInt(TYPE);
                string id = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                var activity = context as Android.App.Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(FillLevelNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(FillLevelEditActivity));
                    intent.PutExtra(FillLevelEditActivity.BUNDLE_ID, id);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                activity.StartActivityForResult(intent, requestCode);
            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Same add/edit dispatch as SiloCleaningEntry, for maintenances.
    /// </summary>
    public class SiloMaintenanceEntry : MILEZO.MOB.UI.Plugins.Entries.Activities.BaseActivityEntry
    {
        public override string ResourceId
        {
            get { return "silos/maintenances"; }
        }

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                int type = bundle.GetInt(TYPE);
                string id = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                var activity = context as Android.App.Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(MaintenanceNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(MaintenanceEditActivity));
                    intent.PutExtra(MaintenanceEditActivity.BUNDLE_ID, id);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                activity.StartActivityForResult(intent, requestCode);
            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Same add/edit dispatch as SiloCleaningEntry, for disinfections.
    /// </summary>
    public class SiloDisinfectionEntry : MILEZO.MOB.UI.Plugins.Entries.Activities.BaseActivityEntry
    {
        public override string ResourceId
        {
            get { return "silos/disinfections"; }
        }

        public override Task InvokeAsync(Context context, Bundle bundle = null)
        {
            try
            {
                int type = bundle.GetInt(TYPE);
                string id = bundle.GetString(ACTIVITY_ID, string.Empty);

                int requestCode = 0;
                var activity = context as Android.App.Activity;
                Intent intent = null;

                if (type == TYPE_ADD)
                {
                    intent = new Intent(activity, typeof(DisinfectionNewActivity));
                    requestCode = REQUEST_CODE_ADD_ACTIVITY;
                }
                else if (type == TYPE_EDIT)
                {
                    intent = new Intent(activity, typeof(DisinfectionEditActivity));
                    intent.PutExtra(DisinfectionEditActivity.BUNDLE_ID, id);
                    requestCode = REQUEST_CODE_EDIT_ACTIVITY;
                }

                activity.StartActivityForResult(intent, requestCode);
            }
            catch (Exception ex)
            {
                D.LogW("Add Activity invocation fail. {0}", ex);
            }

            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Handles selection of a silo object by showing SiloInputDialog over the calling fragment; the
    /// task is already complete on return, before the user has answered.
    /// </summary>
    public class SiloSelectionEntry : MILEZO.MOB.UI.Plugins.Entries.Objects.BaseObjectSelectionEntry
    {
        public override string ResourceId
        {
            get { return "silos"; }
        }

        public override Task InvokeAsync(BaseFragment fragment, ObjectSelectionData data, int position, int requestCode, string tag = "Object")
        {
            string location4Care = null;
            // The "location" extra is optional and is passed on only when it is a string;
            // otherwise the dialog receives null.
            if (data.Prop.Extras.ContainsKey("location") && data.Prop.Extras["location"] is string)
            {
                location4Care = (string)data.Prop.Extras["location"];
            }

            var dialog = MILEZO.MOB.Plugins.SiloMngt.UI.Selection.SiloInputDialog.NewInstance(location4Care, data.Prop.Value, data.Prop.ResourceId, position,
                data.Prop.Metadata.DisplayName, null, MILEZO.MOB.Core.Resources.Strings.App_Cancel);
            // Setting the target fragment with requestCode lets the dialog deliver its result to
            // that fragment; the tag defaults to "Object".
            dialog.SetTargetFragment(fragment, requestCode);
            dialog.Show(fragment.FragmentManager, tag);

            return Task.CompletedTask;
        }
    }
}
