/*
 * Base fragment for screens hosted by a BaseActivity. Most helpers (dialogs, alerts, soft
 * keyboard, right menu, orientation, bar heights) forward to that activity, and these do nothing
 * or return null or 0 when it is absent. It also shows typed toasts, saves and restores ScrollView
 * and ListView positions, and sizes a ListView to its rows. Permissions use a two-step flow: an
 * explanatory dialog leads either to an OS request or to the settings page, and
 * OnRequestPermissionsResult runs the stored success or fail action. Resume and pause also
 * initialize and uninitialize the parent activity.
 */
using System;
using System.Collections.Generic;
using Android.Support.V4.App;
using Android.OS;
using MOB.Common.Util;

using Resource = MILEZO.MOB.UI.Resource;

using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI.Helper;
using MILEZO.MOB.UI.Permissions;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Common.Toast;

using Android.Content;
using Android.Content.PM;
using Android.Widget;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Util;
using Java.Interop;

namespace MILEZO.MOB.UI
{
    public class BaseFragment : Fragment, PermissionDialogFragment.IPermissionDialogListener
    {
        /// <summary>
        /// Kept false; when set to true, each lifecycle override logs the fragment's Java class
        /// name.
        /// </summary>
        private static readonly bool DEBUG = false;

        /// <summary>
        /// Request code given to the explanatory dialog when this fragment becomes its target, kept
        /// apart from the code used for the OS request.
        /// </summary>
        private static readonly int PRE_OS_PERMISSION_REQUEST_CODE = 10001;

        /// <summary>
        /// OnRequestPermissionsResult handles only OS results carrying this code and passes any
        /// other code to the base class.
        /// </summary>
        private static readonly int OS_PERMISSION_REQUEST_CODE = 10002;

        /// <summary>
        /// Static, so it is shared by every BaseFragment in the process and emptied only when the
        /// process ends. It records permissions already sent to the OS, which lets the rationale
        /// check tell a first request from a permanent denial.
        /// </summary>
        private static readonly HashSet<string> sRequestedPermissions = new HashSet<string>();

        /// <summary>
        /// Pending callbacks for the current permission request. A new request overwrites both, and
        /// both are cleared once the OS result or a declined dialog has run one of them.
        /// </summary>
        private Action mPermissionGrantedAction;

        private Action mPermissionFailAction;

        /// <summary>
        /// For a child fragment, the activity is read through the parent fragment. The cast throws
        /// when the host is not a BaseActivity, and the result is null when the fragment is not
        /// attached.
        /// </summary>
        private BaseActivity ParentActivity
        {
            get
            {
                if (ParentFragment != null)
                {
                    return (BaseActivity)ParentFragment.Activity;
                }
                return (BaseActivity)Activity;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            if (DEBUG)
            {
                D.LogD("{0}", Class.SimpleName);
            }
            base.OnCreate(savedInstanceState);
        }

        public override void OnDestroy()
        {
            if (DEBUG)
            {
                D.LogD("{0}", Class.SimpleName);
            }
            base.OnDestroy();
        }

        public override void OnStart()
        {
            if (DEBUG)
            {
                D.LogD("{0}", Class.SimpleName);
            }
            base.OnStart();
        }

        public override void OnStop()
        {
            if (DEBUG)
            {
                D.LogD("{0}", Class.SimpleName);
            }
            base.OnStop();
        }

        public override void OnResume()
        {
            if (DEBUG)
            {
                D.LogD("{0}", Class.SimpleName);
            }
            base.OnResume();
            // Every resume re-initializes the host activity and every pause uninitializes it, so
            // each BaseFragment in an activity triggers these calls on its own lifecycle.
            if (ParentActivity != null)
            {
                ParentActivity.Initialize();
            }
        }

        public override void OnPause()
        {
            if (DEBUG)
            {
                D.LogD("{0}", Class.SimpleName);
            }
            base.OnPause();
            if (ParentActivity != null)
            {
                ParentActivity.Unintialize();
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            if (DEBUG)
            {
                D.LogD("{0}", Class.SimpleName);
            }
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// The action is dropped without running when the fragment has no activity, for example
        /// after detach.
        /// </summary>
        public void RunOnUiThread(Action action)
        {
            FragmentActivity activity = base.Activity;
            if (activity != null)
            {
                activity.RunOnUiThread(action);
            }
        }

        public void RunOnUiThread(Java.Lang.IRunnable action)
        {
            FragmentActivity activity = base.Activity;
            if (activity != null)
            {
                activity.RunOnUiThread(action);
            }
        }

        /// <summary>
        /// Shows a fixed message with no icon and ToastState.None.
        /// </summary>
        protected void ShowNotYetImplement(string additionalMsg = "")
        {
            ShowMessage("Feature not yet implement", ToastState.None, 0, ToastLength.Long);
        }

        protected void ShowMessage(string message, ToastState state = ToastState.Default, int leftIconImage = 0, ToastLength duration = ToastLength.Long)
        {
            MILEZOToast.MakeText(base.Activity, message, state, leftIconImage, duration).Show();
        }

        protected void ShowSuccess(string message, int leftIconImage = 0, ToastLength duration = ToastLength.Long)
        {
            // A value of 0 means no icon was chosen, so the success icon is used; any other
            // resource id is kept.
            leftIconImage = ((leftIconImage == 0) ? Resource.Drawable.ico_toast_success : leftIconImage);
            MILEZOToast.MakeText(base.Activity, message, ToastState.Default, leftIconImage, duration).Show();
        }

        protected void ShowInfo(string message, int leftIconImage = 0, ToastLength duration = ToastLength.Long)
        {
            // Info toasts use the info icon by default and ToastState.None, while success toasts
            // use ToastState.Default.
            leftIconImage = ((leftIconImage == 0) ? Resource.Drawable.ico_toast_info : leftIconImage);
            MILEZOToast.MakeText(base.Activity, message, ToastState.None, leftIconImage, duration).Show();
        }

        protected void ShowError(string message, int leftIconImage = 0, ToastLength duration = ToastLength.Long)
        {
            leftIconImage = ((leftIconImage == 0) ? Resource.Drawable.ico_toast_error : leftIconImage);
            // Error and warning toasts carry their own ToastState along with their default icon.
            MILEZOToast.MakeText(base.Activity, message, ToastState.Error, leftIconImage, duration).Show();
        }

        protected void ShowWarning(string message, int leftIconImage = 0, ToastLength duration = ToastLength.Long)
        {
            leftIconImage = ((leftIconImage == 0) ? Resource.Drawable.ico_toast_warning : leftIconImage);
            MILEZOToast.MakeText(base.Activity, message, ToastState.Warning, leftIconImage, duration).Show();
        }

        protected void ShowDialog(DialogFragment dialog, string tag)
        {
            if (ParentActivity != null)
            {
                ParentActivity.ShowDialog(dialog, tag);
            }
        }

        /// <summary>
        /// Both coordinates are -1 when there is no ScrollView.
        /// </summary>
        protected void GetScrollViewPosition(ScrollView scollView, out int scrollX, out int scrollY)
        {
            if (scollView == null)
            {
                scrollX = -1;
                scrollY = -1;
            }
            else
            {
                scrollX = scollView.ScrollX;
                scrollY = scollView.ScrollY;
            }
        }

        protected void SetScrollViewPosition(ScrollView scollView, int scrollX, int scrollY)
        {
            if (scollView != null)
            {
                // Post queues the scroll on the view's message queue, so it runs after the current
                // UI work. This lets a restore issued right after setting content take effect once
                // layout has had a chance to run.
                scollView.Post(delegate
                {
                    scollView.ScrollTo(scrollX, scrollY);
                });
            }
        }

        /// <summary>
        /// Returns the adapter position of the first visible row and, through topOffset, that row's
        /// top edge in pixels, which is negative when the row is partly scrolled off.
        /// SetListViewScrollPosition takes the same pair back. A null list gives -1 for both, and a
        /// list with no children gives an offset of 0.
        /// </summary>
        protected int GetListViewScrollPosition(ListView listview, out int topOffset)
        {
            topOffset = -1;
            if (listview == null)
            {
                return -1;
            }
            int firstVisiblePosition = listview.FirstVisiblePosition;
            View firstChild = listview.GetChildAt(0);
            topOffset = ((firstChild == null) ? 0 : firstChild.Top);
            return firstVisiblePosition;
        }

        protected void SetListViewScrollPosition(ListView listview, int index, int topOffset)
        {
            if (listview != null)
            {
                listview.SetSelectionFromTop(index, topOffset);
            }
        }

        /// <summary>
        /// Fixes the list height to the total height of its rows. Each row is built fresh from the
        /// adapter with no recycled view and measured with unspecified size, so the cost grows with
        /// the adapter count.
        /// </summary>
        protected void SetListViewHeightBasedOnChildren(ListView listView, BaseAdapter adaptor)
        {
            if (listView == null || adaptor == null)
            {
                return;
            }
            int itemsHeight = 0;
            for (int i = 0; i < adaptor.Count; i++)
            {
                View view = adaptor.GetView(i, null, listView);
                view.Measure(0, 0);
                itemsHeight += view.MeasuredHeight;
            }
            int paddingHeight = listView.PaddingTop + listView.PaddingBottom;
            ViewGroup.LayoutParams layoutParameters = listView.LayoutParameters;
            // Example: three rows of 100 px, a divider of 2 and padding of 10 top and bottom give
            // 20 + 300 + 2 × 2 = 324 px. With an empty adapter, the divider term becomes
            // -DividerHeight.
            layoutParameters.Height = paddingHeight + itemsHeight + listView.DividerHeight * (adaptor.Count - 1);
            listView.LayoutParameters = layoutParameters;
        }

        protected void SetRecyclerViewHeightBasedOnChildren(RecyclerView recyclerView, RecyclerView.Adapter adaptor)
        {
        }

        protected void ShowSoftKeyboard(View v)
        {
            if (ParentActivity != null)
            {
                ParentActivity.ShowSoftKeyboard(v);
            }
        }

        protected void HideSoftKeyboard(View v)
        {
            if (ParentActivity != null)
            {
                ParentActivity.HideSoftKeyboard(v);
            }
        }

        protected void ShowRightMenu()
        {
            if (ParentActivity != null)
            {
                ParentActivity.IsRightOptionsMenuVisible = true;
            }
        }

        protected void HideRightMenu()
        {
            if (ParentActivity != null)
            {
                ParentActivity.IsRightOptionsMenuVisible = false;
            }
        }

        protected void SetOrientation(ScreenOrientation orientation)
        {
            if (ParentActivity != null)
            {
                ParentActivity.LockOrientation(orientation);
            }
        }

        protected void RestoreOrientation()
        {
            if (ParentActivity != null)
            {
                ParentActivity.RestoreLockedOrientation();
            }
        }

        /// <summary>
        /// Returns null when there is no parent activity, so callers must check the result before
        /// showing the alert.
        /// </summary>
        public AlertDialogFragment CreateAlert(string title, string message, string positiveText, EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null, string negativeText = null, EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null, string neutralText = null, EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null, EventHandler<DialogDismissEventArgs> dismissEventHandler = null)
        {
            if (ParentActivity != null)
            {
                return ParentActivity.CreateAlert(title, message, positiveText, positiveEventHandler, negativeText, negativeEventHandler, neutralText, neutralEventHandler, dismissEventHandler);
            }
            return null;
        }

        /// <summary>
        /// Resource-id overload; -1 is the default passed for a negative or neutral button that is
        /// not given.
        /// </summary>
        public AlertDialogFragment CreateAlert(int titleResId, int messageResId, int positiveTextResId, EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null, int negativeTextResId = -1, EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null, int neutralTextResId = -1, EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null, EventHandler<DialogDismissEventArgs> dismissEventHandler = null)
        {
            if (ParentActivity != null)
            {
                return ParentActivity.CreateAlert(titleResId, messageResId, positiveTextResId, positiveEventHandler, negativeTextResId, negativeEventHandler, neutralTextResId, neutralEventHandler, dismissEventHandler);
            }
            return null;
        }

        public AlertDialogFragment ShowAlert(AlertDialogFragment dialog)
        {
            // IsDetached is true only after an explicit detach, so the parent activity is also
            // checked before forwarding.
            if (!base.IsDetached && ParentActivity != null)
            {
                return ParentActivity.ShowAlert(dialog);
            }
            return null;
        }

        public void ShowDialogWithTag(AlertDialogFragment dialog, string tag)
        {
            if (!base.IsDetached && ParentActivity != null)
            {
                ParentActivity.ShowDialog(dialog, tag);
            }
        }

        public void DismissDialogWithTag(AlertDialogFragment dialog, string tag)
        {
            if (!base.IsDetached && ParentActivity != null)
            {
                ParentActivity.DismissDialog(dialog, tag);
            }
        }

        public AlertDialogFragment CreateAndShowAlert(string title, string message, string positiveText = null, EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null, string negativeText = null, EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null, string neutralText = null, EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null, EventHandler<DialogDismissEventArgs> dismissEventHandler = null)
        {
            if (!base.IsDetached && ParentActivity != null)
            {
                // A missing positive label falls back to the app's OK string; the resource-id
                // overload has no such default.
                return ParentActivity.CreateAndShowAlert(title, message, positiveText ?? Strings.App_OK, positiveEventHandler, negativeText, negativeEventHandler, neutralText, neutralEventHandler, dismissEventHandler);
            }
            return null;
        }

        public AlertDialogFragment CreateAndShowAlert(int titleResId, int messageResId, int positiveTextResId, EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null, int negativeTextResId = -1, EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null, int neutralTextResId = -1, EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null, EventHandler<DialogDismissEventArgs> dismissEventHandler = null)
        {
            if (!base.IsDetached && ParentActivity != null)
            {
                return ParentActivity.CreateAndShowAlert(titleResId, messageResId, positiveTextResId, positiveEventHandler, negativeTextResId, negativeEventHandler, neutralTextResId, neutralEventHandler, dismissEventHandler);
            }
            return null;
        }

        public void DismissAlertDialog(AlertDialogFragment dialog)
        {
            if (!base.IsDetached && ParentActivity != null)
            {
                ParentActivity.DismissAlertDialog(dialog);
            }
        }

        public int GetActionBarHeight()
        {
            TypedValue typedValue = new TypedValue();
            // Resolves the theme attribute with this id, following references, and converts its
            // dimension data to pixels using the default display's metrics. Returns 0 when there
            // is no parent activity or the attribute does not resolve.
            if (ParentActivity != null && ParentActivity.Theme.ResolveAttribute(16843499, typedValue, resolveRefs: true))
            {
                IWindowManager iWMan = base.Context.GetSystemService("window").JavaCast<IWindowManager>();
                DisplayMetrics displayMetrics = new DisplayMetrics();
                iWMan.DefaultDisplay.GetMetrics(displayMetrics);
                int result = TypedValue.ComplexToDimensionPixelSize(typedValue.Data, displayMetrics);
                return result;
            }
            return 0;
        }

        public int GetStatusBarHeight()
        {
            if (ParentActivity != null)
            {
                return ParentActivity.GetStatusBarHeight();
            }
            return 0;
        }

        /// <summary>
        /// Runs the granted action at once when every permission is already held, and stores
        /// nothing. Otherwise it stores both actions, replacing any pending ones, and shows a
        /// dialog tagged "Permission" with this fragment as target. A Continue dialog leads to an
        /// OS request and a Setting dialog to the app's settings page. When a request is needed,
        /// requiredPermissions[0] is read, so the array must not be empty.
        /// </summary>
        protected void RequestPermissionAndExecute(string[] requiredPermissions, string continueDescription, string settingDescription, Action permissionGrantedAction = null, Action permissionFailedAction = null)
        {
            bool[] isGranted = null;
            if (PermissionUtil.IsAllPermissionGranted(base.Activity, requiredPermissions, out isGranted))
            {
                Action action = permissionGrantedAction;
                if (action != null)
                {
                    action();
                }
                return;
            }
            mPermissionGrantedAction = permissionGrantedAction;
            mPermissionFailAction = permissionFailedAction;
            // The rationale check looks only at the first permission. Android returns false both
            // before the first request and after "don't ask again"; a permission not yet requested
            // by this process is asked for, so only the latter sends the user to app settings.
            if (ActivityCompat.ShouldShowRequestPermissionRationale(base.Activity, requiredPermissions[0]) || !sRequestedPermissions.Contains(requiredPermissions[0]))
            {
                PermissionDialogFragment permissionDialogFragment = PermissionDialogFragment.NewInstance(PermissionDialogFragment.PermissionDialogType.Continue, requiredPermissions, continueDescription, Strings.Permission_Title, Strings.Permission_Continue, Strings.Permission_NotNow);
                permissionDialogFragment.SetTargetFragment(this, PRE_OS_PERMISSION_REQUEST_CODE);
                permissionDialogFragment.Show(base.FragmentManager, "Permission");
            }
            else
            {
                PermissionDialogFragment permissionDialogFragment2 = PermissionDialogFragment.NewInstance(PermissionDialogFragment.PermissionDialogType.Setting, requiredPermissions, settingDescription, Strings.Permission_Title, Strings.Permission_Settings, Strings.Permission_NotNow);
                permissionDialogFragment2.SetTargetFragment(this, PRE_OS_PERMISSION_REQUEST_CODE);
                permissionDialogFragment2.Show(base.FragmentManager, "Permission");
            }
        }

        /// <summary>
        /// Continue dialogs request the missing permissions. Any other type opens the settings page
        /// and leaves the pending actions stored until a later OS result or a declined dialog.
        /// </summary>
        public void PermissionDialogPositiveClick(PermissionDialogFragment dialog)
        {
            if (dialog.Type == PermissionDialogFragment.PermissionDialogType.Continue)
            {
                HandlePrePermissionContinueClick(dialog.RequiredPermissions);
            }
            else
            {
                HandlePrePermissionSettingClick();
            }
        }

        /// <summary>
        /// Declining runs the fail action, as a denial does, and clears the pending actions.
        /// </summary>
        public void PermissionDialogNegativeClick(PermissionDialogFragment dialog)
        {
            mPermissionFailAction?.Invoke();
            mPermissionGrantedAction = null;
            mPermissionFailAction = null;
        }

        /// <summary>
        /// Requests only the permissions still missing, in their original order. Example: [A, B]
        /// with isGranted [true, false] requests just B.
        /// </summary>
        private void HandlePrePermissionContinueClick(string[] requiredPermissions)
        {
            bool[] isGranted = null;
            if (!PermissionUtil.IsAllPermissionGranted(base.Activity, requiredPermissions, out isGranted))
            {
                List<string> list = new List<string>();
                for (int i = 0; i < requiredPermissions.Length; i++)
                {
                    if (!isGranted[i])
                    {
                        list.Add(requiredPermissions[i]);
                    }
                }
                // Recorded before the OS answers, so a later request that gets no rationale is
                // routed to the settings dialog.
                sRequestedPermissions.UnionWith(list);
                RequestPermissions(list.ToArray(), OS_PERMISSION_REQUEST_CODE);
            }
        }

        private void HandlePrePermissionSettingClick()
        {
            // Opens this app's system details page, addressed by a package URI built from the
            // package name.
            Intent intent = new Intent();
            intent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
            Android.Net.Uri uri = Android.Net.Uri.FromParts("package", Context.PackageName, null);
            intent.SetData(uri);
            StartActivity(intent);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            // Success depends on PermissionUtil.VerifyPermissions over the grant results.
            // Whichever action runs, both pending actions are cleared afterwards, so each request
            // resolves at most once.
            if (requestCode == OS_PERMISSION_REQUEST_CODE)
            {
                if (PermissionUtil.VerifyPermissions(grantResults))
                {
                    Action action = mPermissionGrantedAction;
                    if (action != null)
                    {
                        action();
                    }
                    mPermissionGrantedAction = null;
                    mPermissionFailAction = null;
                }
                else
                {
                    Action action2 = mPermissionFailAction;
                    if (action2 != null)
                    {
                        action2();
                    }
                    mPermissionFailAction = null;
                    mPermissionGrantedAction = null;
                }
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }
    }
}
