/*
 * Android base activity that the app's screens derive from. It wires a toolbar, an optional search
 * view and optional left and right slide-out drawers to whichever BaseFragment was added last, and
 * keeps the status bar colour and a single alert dialog in step with connection and notification
 * events. OnCreate restores the UI flags from the saved bundle and fetches services from the
 * container. OnPostCreate finds the drawer and toolbar views, and Initialize (called from outside)
 * then reads the fragment's drawers and action bar settings. Event handlers are attached in
 * OnResume and removed in OnPause, so the screen only reacts while it is in front.
 */
using System;
using System.Threading.Tasks;

using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Runtime;
using Android.Views.InputMethods;

using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.Notification;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.UI.Widget;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using Util = MOB.Common.Util;
using SearchView = Android.Support.V7.Widget.SearchView;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using ActionBarDrawerToggle = Android.Support.V7.App.ActionBarDrawerToggle;

namespace MILEZO.MOB.UI {
	/// <summary>
	/// Subclasses get the activity lifecycle wiring, drawer and search handling, and alert helpers.
	/// They are expected to call Initialize once their BaseFragment is in the fragment manager.
	/// </summary>
	public abstract class BaseActivity :
		AppCompatActivity,
		SearchView.IOnQueryTextListener,
		ActionBarFragment.IActionBarListener {

		/// <summary>
		/// Intent extra key for passing an argument to a fragment; nothing in this class reads it.
		/// </summary>
		public static readonly string ExtraFragmentArgument = "ExtraFragmentArgument";

		/// <summary>
		/// Setting the same value again does nothing; a change shows or hides the right-menu item
		/// if the menu already exists.
		/// </summary>
		public bool IsRightOptionsMenuVisible {
			get { return mIsRightOptionsMenuVisible; }
			set {
				if (mIsRightOptionsMenuVisible != value) {
					mIsRightOptionsMenuVisible = value;
					UpdateUiRightOptionsMenu();
				}
			}
		}

		/// <summary>
		/// When true, InitActionBar leaves mTitle alone, so the title only changes through
		/// ActionTitleChanged.
		/// </summary>
		public bool IsDynamicTitle {
			get; set;
		}

		/// <summary>
		/// When false, incoming notifications are stored but never shown as alerts on this screen.
		/// </summary>
		public bool SupportNotification {
			get; protected set;
		}

		/// <summary>
		/// Set in OnResume and cleared in OnPause. Connection colouring, notification alerts, the
		/// right-menu item and ShowAlert all check it, so nothing is drawn or shown while the
		/// screen is paused.
		/// </summary>
		public bool IsResumed {
			get; set;
		}

		private bool HasLeftDrawer {
			get; set;
		}

		private bool HasRightDrawer {
			get; set;
		}

		private bool CanPrevious {
			get; set;
		}

		/// <summary>
		/// A change invalidates the options menu, so OnCreateOptionsMenu runs again and inflates or
		/// drops the search item.
		/// </summary>
		private bool HasSearch {
			get { return mHasSearch; }
			set {
				if (mHasSearch != value) {
					mHasSearch = value;
					InvalidateOptionsMenu();
				}
			}
		}

		/// <summary>
		/// Assigning a state equal to the current one does not repaint. OnResume therefore also
		/// calls UpdateUiConnectionState directly.
		/// </summary>
		protected ConnectionStateType ConnectionState {
			get { return mConnectionState; }
			set {
				if (mConnectionState != value) {
					mConnectionState = value;
					UpdateUiConnectionState();
				}
			}
		}

		/// <summary>
		/// Compared with != against the stored event; only a differing value triggers an alert
		/// attempt.
		/// </summary>
		protected MILEZONotificationEventArgs NotificationEvent {
			get { return mNotificationEventArgs; }
			set {
				if (mNotificationEventArgs != value) {
					mNotificationEventArgs = value;
					UpdateUiNotification();
				}
			}
		}

		/// <summary>
		/// Fragment tag shared by all alerts, so ShowDialog replaces any earlier fragment with this
		/// tag.
		/// </summary>
		protected static readonly string DLG_ALERT_STR = "AlertDialog";
		/// <summary>
		/// Guards mAlertDialog while a dismissal clears it.
		/// </summary>
		private readonly object mLocker = new object();

		private ApplicationSettings mAppSettings;
		private IMilezoAppService mAppService;
		private ConnectionManager mConnectionManager;
		private MILEZONotificationManager mNotificationManager;

		/// <summary>
		/// Orientation saved by LockOrientation for RestoreLockedOrientation.
		/// </summary>
		private ScreenOrientation mBeforeLockedOrientation;

		/// <summary>
		/// Search query and collapsed state carried across recreation and applied when the search
		/// view is inflated.
		/// </summary>
		private string mSearchQuery = string.Empty;
		private bool mIsSearchCollapsed = true;

		protected SearchView mSearchView;
		private Widget.TextView mToolbarTitle;
		protected string mTitle;
		protected DrawerLayout mDrawerLayout;
		private ActionBarDrawerToggle mDrawerToggle;
		private FrameLayout mLeftDrawerView;
		private FrameLayout mRightDrawerView;
		/// <summary>
		/// The alert currently on screen, or null. While it is set, ShowAlert and
		/// UpdateUiNotification show nothing new.
		/// </summary>
		private AlertDialogFragment mAlertDialog;

		/// <summary>
		/// Kept from OnCreateOptionsMenu so UpdateUiRightOptionsMenu can toggle the right-menu item
		/// later; null until the menu is created.
		/// </summary>
		private IMenu mMenu;
		private bool mHasSearch;
		private bool mIsRightOptionsMenuVisible;
		private ConnectionStateType mConnectionState;
		private MILEZONotificationEventArgs mNotificationEventArgs;

		protected BaseActivity() {
			IsResumed = false;
		}

		protected event EventHandler<SlideOutType> SlidingViewOpened;
		protected event EventHandler<SlideOutType> SlidingViewClosed;

		/// <summary>
		/// Posts to the UI thread so fragments and event handlers on other threads can call it. It
		/// is a no-op until OnPostCreate has found a toolbar title view.
		/// </summary>
		protected void UpdateUiTitleText() {
			RunOnUiThread(() => {
				if (mToolbarTitle != null) {
					mToolbarTitle.Text = mTitle;
				}
			});
		}

		/// <summary>
		/// A value of -1 means the fragment supplies no icon, and the action bar is left unchanged.
		/// </summary>
		private void UpdateUiActionBarIcon(int icon) {
			RunOnUiThread(() => {
				if (icon != -1 && SupportActionBar != null) {
					SupportActionBar.SetDisplayShowHomeEnabled(true);
					SupportActionBar.SetIcon(icon);
				}
			});
		}

		/// <summary>
		/// Acts only while resumed and only for screens with a right drawer, because the
		/// mnu_rightmenu item is inflated only in that case.
		/// </summary>
		private void UpdateUiRightOptionsMenu() {
			RunOnUiThread(() => {
				if (IsResumed && HasRightDrawer && mMenu != null) {
					IMenuItem item = mMenu.FindItem(Resource.Id.mnu_rightmenu);
					if (item != null) {
						item.SetVisible(mIsRightOptionsMenuVisible);
					}
				}
			});
		}

		/// <summary>
		/// The home button acts as "up" while the search panel is expanded or the fragment allows
		/// going back. Otherwise it is shown only when there is a left drawer to open.
		/// </summary>
		private void UpdateUiActionBarHomeIndicator() {
			RunOnUiThread(() => {
				if (SupportActionBar != null) {
					if (IsSearchPanelExpanded()) {
						SupportActionBar.SetDisplayHomeAsUpEnabled(true);
						SupportActionBar.SetHomeButtonEnabled(true);
					} else {
						if (CanPrevious) {
							SupportActionBar.SetDisplayHomeAsUpEnabled(true);
							SupportActionBar.SetHomeButtonEnabled(true);
						} else {
							SupportActionBar.SetDisplayHomeAsUpEnabled(HasLeftDrawer);
							SupportActionBar.SetHomeButtonEnabled(HasLeftDrawer);
						}
					}
					// When the last fragment is an ActionBarFragment, its HomeIndicatorIcon
					// replaces the indicator and is tinted with color10. This overrides the home
					// icon that InitActionBar sets.
					ActionBarFragment fragment = GetLastNotNullFragment() as ActionBarFragment;
					if (fragment != null) {
						Android.Graphics.Drawables.Drawable drawable = ContextCompat.GetDrawable(this, fragment.HomeIndicatorIcon);
						drawable.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.color10)), global::Android.Graphics.PorterDuff.Mode.SrcAtop);
						SupportActionBar.SetHomeAsUpIndicator(drawable);
					}
				}
			});
		}

		/// <summary>
		/// States up to ConnectedOnline get primary_dark. Any other state gets color6, which marks an
		/// abnormal connection. Nothing is drawn while paused.
		/// </summary>
		protected virtual void UpdateUiConnectionState() {
			RunOnUiThread(() => {
				if (IsResumed) {
					switch (ConnectionState) {
						case ConnectionStateType.Idle:
						case ConnectionStateType.Disconnecting:
						case ConnectionStateType.Connecting:
						case ConnectionStateType.PreDataLoading:
						case ConnectionStateType.ConnectedOnline:
							SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.primary_dark));
							break;

						default:
							SetStatusBarColor(ContextCompat.GetColor(this, Resource.Color.color6));
							break;
					}
				}
			});
		}

		/// <summary>
		/// Shows at most one notification at a time. If an alert is already open, the event stays
		/// stored and is only shown on a later change or on the next OnResume. The manager is
		/// acknowledged only after an alert is actually shown.
		/// </summary>
		protected virtual void UpdateUiNotification() {
			RunOnUiThread(() => {
				if (IsResumed && NotificationEvent != null && SupportNotification && mAlertDialog == null) {
					CreateAndShowAlert(Strings.App_Info, NotificationEvent.Message, Strings.App_OK);
					mNotificationManager.AcknowledgeNotification();
				}
			});
		}

		/// <summary>
		/// Search state is read from the live view when one exists, otherwise from the last stored
		/// fields. Every flag below is read back under the same key in OnCreate.
		/// </summary>
		protected override void OnSaveInstanceState(Bundle outState) {
			Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);

			base.OnSaveInstanceState(outState);

			if (mSearchView != null) {
				mSearchQuery = mSearchView.Query;
				mIsSearchCollapsed = mSearchView.Iconified;
			}

			outState.PutString("mSearchQuery", mSearchQuery);
			outState.PutBoolean("mIsSearchCollapsed", mIsSearchCollapsed);

			outState.PutBoolean("HasLeftDrawer", HasLeftDrawer);
			outState.PutBoolean("HasRightDrawer", HasRightDrawer);

			outState.PutBoolean("HasSearch", HasSearch);
			outState.PutBoolean("IsRightOptionsMenuVisible", IsRightOptionsMenuVisible);
			outState.PutBoolean("CanPrevious", CanPrevious);
			outState.PutString("mTitle", mTitle);
			
			outState.PutBoolean("SupportReselectFarm", SupportReselectFarm);
			outState.PutBoolean("SupportReconnection", SupportReconnection);
			outState.PutBoolean("SupportNotification", SupportNotification);
		}

		/// <summary>
		/// Flags must be restored before the first options menu is built, because
		/// OnCreateOptionsMenu reads HasSearch, HasRightDrawer and the search fields.
		/// </summary>
		protected override void OnCreate(Bundle savedInstanceState) {
		    Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);

			base.OnCreate(savedInstanceState);

			if (savedInstanceState != null) {
				mSearchQuery = savedInstanceState.GetString("mSearchQuery");
				mIsSearchCollapsed = savedInstanceState.GetBoolean("mIsSearchCollapsed");

				HasLeftDrawer = savedInstanceState.GetBoolean("HasLeftDrawer");
				HasRightDrawer = savedInstanceState.GetBoolean("HasRightDrawer");

				HasSearch = savedInstanceState.GetBoolean("HasSearch");
				IsRightOptionsMenuVisible = savedInstanceState.GetBoolean("IsRightOptionsMenuVisible");
				CanPrevious = savedInstanceState.GetBoolean("CanPrevious");
				mTitle = savedInstanceState.GetString("mTitle");

				SupportReselectFarm = savedInstanceState.GetBoolean("SupportReselectFarm");
				SupportReconnection = savedInstanceState.GetBoolean("SupportReconnection");
				SupportNotification = savedInstanceState.GetBoolean("SupportNotification");
			} else {
                // A fresh start stores false, so the first inflated search view gets Iconified =
                // false, unlike the field's initial true.
                mSearchQuery = string.Empty;
                mIsSearchCollapsed = false;

                HasLeftDrawer = false;
                HasRightDrawer = false;

                HasSearch = false;
                IsRightOptionsMenuVisible = false;
                CanPrevious = false;
                mTitle = string.Empty;

                // New screens opt in to farm reselection, reconnection and notifications;
                // subclasses can turn them off through the protected setters.
                SupportReselectFarm = true;
                SupportReconnection = true;
                SupportNotification = true;
            }

			// The services come from the app-wide container and are used by OnResume and OnPause.
			// OnCreate must run before those calls.
			mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
			mAppService = AppState.Instance.Container.GetInstance<IMilezoAppService>();
			mConnectionManager = AppState.Instance.Container.GetInstance<ConnectionManager>();
			mNotificationManager = AppState.Instance.Container.GetInstance<MILEZONotificationManager>();
			if (MILEZO.MOB.Common.ApplicationInfo.BuildType != AppBuildType.BuildFromLocal) {
				// If we are only using local end points, then we don't need
				//  to enable remote logging features
				EnableCrashReporting();
			}
		}

		protected override void OnDestroy() {
			Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);

			base.OnDestroy();
		}

		/// <summary>
		/// Adds nothing to the base implementation.
		/// </summary>
		public override View OnCreateView (string name, Context context, Android.Util.IAttributeSet attrs) {
			return base.OnCreateView(name, context, attrs);
		}

		protected override void OnStart() {
			Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);

			base.OnStart();
		}

		protected override void OnStop() {
			Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);
			
			base.OnStop();
		}

		/// <summary>
		/// IsResumed and CurrentActivity are set before anything else so that the UI updates below,
		/// and any handler running after this point, see this screen as active. PreviousActivity
		/// keeps whichever activity was current before.
		/// </summary>
		protected override void OnResume() {
			Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);

			IsResumed = true;
			AppState.Instance.PreviousActivity = AppState.Instance.CurrentActivity;
			AppState.Instance.CurrentActivity = this;

			base.OnResume();

			// The property setters repaint only on change. The explicit calls that follow make
			// sure a resumed screen always redraws colour, alert, home indicator and title.
			ConnectionState = mConnectionManager.State.Name;
			NotificationEvent = mNotificationManager.NotificationEventArgs;

			UpdateUiConnectionState();
			UpdateUiNotification();
			UpdateUiActionBarHomeIndicator();
			UpdateUiTitleText();

			// Reconnection takes priority: the farm reselect check runs only when no data loading
			// screen was started. For example, with state Idle, CheckReconnect starts the loading
			// activity and returns true, so CheckFarmReselect is skipped.
			bool handled = false;
			if (SupportReconnection) {
				handled = CheckReconnect();
			}
			if(!handled && SupportReselectFarm) {
				handled = CheckFarmReselect();
			}

			// Each handler is added here and removed in OnPause, which keeps one subscription per
			// resumed period.
			mAppService.SelectedFarmNotAvailable += HandleSelectedFarmNotAvailable;
			mConnectionManager.RefreshTokenExpired += HandleOnRefreshTokenExpired;
			mConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
			mNotificationManager.NotificationReceived += HandleOnNotificationReceived;
		}

		/// <summary>
		/// IsResumed is cleared first so that updates posted from now on do nothing.
		/// </summary>
		protected override void OnPause() {
			IsResumed = false;

			base.OnPause();

			mAppService.SelectedFarmNotAvailable -= HandleSelectedFarmNotAvailable;
			mConnectionManager.RefreshTokenExpired -= HandleOnRefreshTokenExpired;
			mConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
			mNotificationManager.NotificationReceived -= HandleOnNotificationReceived;
		}

		/// <summary>
		/// Runs after the subclass has set its content view, so the layout's drawer and toolbar
		/// views can be found. On a recreated screen, any drawer reported open is closed.
		/// </summary>
		protected override void OnPostCreate(Bundle savedInstanceState) {
			Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);
			base.OnPostCreate(savedInstanceState);

			mDrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			mLeftDrawerView = FindViewById<FrameLayout>(Resource.Id.left_drawer);
			mRightDrawerView = FindViewById<FrameLayout>(Resource.Id.right_drawer);

			// On a first create no toggle exists yet; it is built later by InitSlideOutDrawer.
			if (mDrawerToggle != null) {
				mDrawerToggle.SyncState();
			}
			if (mDrawerLayout != null && mLeftDrawerView != null && mRightDrawerView != null) {
				if (mDrawerLayout.IsDrawerOpen(mLeftDrawerView)) {
					mDrawerLayout.CloseDrawer(mLeftDrawerView);
				}
				if (mDrawerLayout.IsDrawerOpen(mRightDrawerView)) {
					mDrawerLayout.CloseDrawer(mRightDrawerView);
				}
			}

			// The title view is looked up only when the layout has a toolbar; otherwise
			// mToolbarTitle stays null and title updates do nothing.
			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
			if (toolbar != null) {
				mToolbarTitle = FindViewById<Widget.TextView>(Resource.Id.toolbar_title);
				SetSupportActionBar(toolbar);
			}
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) {
			Util.D.LogD("Activity LC - {0}", this.Class.SimpleName);
			base.OnConfigurationChanged(newConfig);

			if (mDrawerToggle != null) {
				mDrawerToggle.OnConfigurationChanged(newConfig);
			}
		}

		/// <summary>
		/// Runs again after every InvalidateOptionsMenu, for example when HasSearch changes. The
		/// search and right-menu items are re-inflated from the current flags each time.
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu) {
			mMenu = menu;
			if (HasSearch) {
				// Search panel
				MenuInflater.Inflate(Resource.Layout.menu_actionbar_search_panel, menu);
				IMenuItem searchMenuItem = menu.FindItem(Resource.Id.action_search);
				searchMenuItem.SetTitle(Strings.ActionBar_Search);
				// The stored query and collapsed state are pushed back into the new view, which
				// keeps search text across menu rebuilds and recreation.
				mSearchView = searchMenuItem.ActionView.FindViewById<SearchView>(Resource.Id.search_view);
				mSearchView.QueryHint = Strings.ActionBar_Search;
				mSearchView.SetQuery(mSearchQuery, false);
				mSearchView.Iconified = mIsSearchCollapsed;
				mSearchView.SetOnQueryTextListener(this);
				mSearchView.SetOnSearchClickListener(new SearchViewClickListener(this));
				mSearchView.SetOnCloseListener(new SearchViewCloseListener(this));
			}

			if (HasRightDrawer) {
				// Right options
				MenuInflater.Inflate(Resource.Layout.menu_actionbar_right_drawer, menu);
				IMenuItem optionsMenuItem = menu.FindItem(Resource.Id.mnu_rightmenu);
				optionsMenuItem.SetTitle(Strings.Right_Menu_Overflow);
			}

			UpdateUiActionBarHomeIndicator();
			UpdateUiRightOptionsMenu();
			return base.OnCreateOptionsMenu(menu);
		}

		/// <summary>
		/// The home button works in three steps: first it clears and collapses an expanded search,
		/// then it goes back if the fragment allows that, and otherwise it drives the left drawer
		/// toggle and closes the right drawer.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item) {
			if (item.ItemId == global::Android.Resource.Id.Home) {
				// Toolbar
				if (IsSearchPanelExpanded()) {
					mSearchView.SetQuery(string.Empty, false);
					// Flipping Iconified here collapses the panel, because IsSearchPanelExpanded
					// has just confirmed it is false.
					mSearchView.Iconified = !mSearchView.Iconified;
					UpdateUiActionBarHomeIndicator();
				} else {
					if (CanPrevious) {
						// Back
						return HandleOnHomeClicked();
					} else {
						if (mDrawerToggle != null) {
							// Open/Close menu
							mDrawerToggle.OnOptionsItemSelected(item);
						}
						if (mDrawerLayout.IsDrawerOpen(mRightDrawerView)) {
							mDrawerLayout.CloseDrawer(mRightDrawerView);
						}
					}
				}
			} else if (item.ItemId == Resource.Id.mnu_rightmenu) {
				// Options menu
				if (mDrawerLayout.IsDrawerOpen(mLeftDrawerView)) {
					mDrawerLayout.CloseDrawer(mLeftDrawerView);
				}
				if (mDrawerLayout.IsDrawerOpen(mRightDrawerView)) {
					mDrawerLayout.CloseDrawer(mRightDrawerView);
				} else {
					mDrawerLayout.OpenDrawer(mRightDrawerView);
				}
			}

			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Subclasses override this to change what home or back does when nothing else handles it;
		/// the default runs the normal back behaviour and reports it handled.
		/// </summary>
		protected virtual bool HandleOnHomeClicked() {
			OnBackPressed();
			return true;
		}

		/// <summary>
		/// Sealed so that subclasses change back handling through InternalBackPressed or
		/// HandleOnHomeClicked instead.
		/// </summary>
		public sealed override void OnBackPressed() {
			base.OnBackPressed();
		}

		/// <summary>
		/// The Menu key is always consumed. Back goes through InternalBackPressed, and the base
		/// handler runs only when neither case handled the key.
		/// </summary>
		public override bool OnKeyUp(Keycode keyCode, KeyEvent e) {
			bool handled = false;

			if (keyCode == Keycode.Menu) {
				handled = true;
			}
			if (keyCode == Keycode.Back) {
				handled = InternalBackPressed();
			}

			if (!handled) {
				return base.OnKeyUp(keyCode, e);
			} else {
				return handled;
			}
		}

		/// <summary>
		/// Back unwinds UI layers one at a time: an expanded search first, then an open left
		/// drawer, then an open right drawer, and only then HandleOnHomeClicked.
		/// </summary>
		protected virtual bool InternalBackPressed() {
			if (IsSearchPanelExpanded()) {
				mSearchView.SetQuery(string.Empty, false);
				mSearchView.Iconified = !mSearchView.Iconified;
				UpdateUiActionBarHomeIndicator();
				return true;
			}

			if (HasLeftDrawer && mDrawerLayout != null && mDrawerLayout.IsDrawerOpen(mLeftDrawerView)) {
				mDrawerLayout.CloseDrawer(mLeftDrawerView);
				return true;
			}
			if (HasRightDrawer && mDrawerLayout != null && mDrawerLayout.IsDrawerOpen(mRightDrawerView)) {
				mDrawerLayout.CloseDrawer(mRightDrawerView);
				return true;
			}

			return HandleOnHomeClicked();
		}

		/// <summary>
		/// Raised by the app service; the reselect screen starts only when this screen allows farm
		/// reselection.
		/// </summary>
		private void HandleSelectedFarmNotAvailable(object sender, EventArgs e) {
			RunOnUiThread(() => {
				if (SupportReselectFarm) {
					ReselectFarm();
				}
			});
		}

		/// <summary>
		/// The welcome activity is started with NewTask and ClearTask, which clears the task. The
		/// sign-in activity then opens on top with the error message as its "message" extra. If the
		/// first start throws, the sign-in start is skipped and the exception is logged.
		/// </summary>
		protected virtual void HandleOnRefreshTokenExpired(object sender, MilezoEventArgs e) {
			RunOnUiThread(() => {
				try {
					Intent welcomeIntent = new Intent("MILEZO.MOB.Plugins.Main.UI.Welcome.WelcomeActivity");
					welcomeIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

					StartActivity(welcomeIntent);

					Intent intent = new Intent("MILEZO.MOB.Plugins.Main.UI.Users.SignIn.SignInActivity");
					intent.PutExtra("message", e.ErrData.Message);

					StartActivity(intent);
				} catch (ActivityNotFoundException e2) {
					Util.D.LogC("Class not found: {0}", e2);
				}
			});
		}

		private void ConnectionManager_ConnectionStateChanged(object sender, StateChangedEventArgs e) {
			ConnectionState = e.NewState.Name;
		}

		private void HandleOnNotificationReceived(object sender, MILEZONotificationEventArgs e) {
			NotificationEvent = e;
		}

		/// <summary>
		/// The drawers are set up before the action bar because InitActionBar reads HasLeftDrawer
		/// and HasRightDrawer, which InitSlideOutDrawer sets. When no BaseFragment is present,
		/// nothing changes.
		/// </summary>
		public void Initialize() {
			Fragment fragment = GetLastNotNullFragment();
			ISlidableFragment slidableFragment = fragment as ISlidableFragment;
			if (slidableFragment != null) {
				// Fragment supports sliding menu
				InitSlideOutDrawer(slidableFragment);

			}
			IActionBarFragment actionBarFragment = fragment as IActionBarFragment;
			if (actionBarFragment != null) {
				InitActionBar(actionBarFragment);
			}
		}

		/// <summary>
		/// Mirrors Initialize against the last BaseFragment, which should be the same fragment that
		/// was initialized.
		/// </summary>
		public void Unintialize() {
			Fragment fragment = GetLastNotNullFragment();
			if (fragment is ISlidableFragment) {
				ISlidableFragment slidableFragment = (ISlidableFragment)fragment;
				UninitSlideOutDrawer(slidableFragment);
			}
			if (fragment is IActionBarFragment) {
				UninitActionBar();
			}
		}

		/// <summary>
		/// The task completes when the drawer reports opened, or at once if it is already open. For
		/// a type other than Left or Right, OpenDrawer returns without calling back, so the task
		/// stays incomplete.
		/// </summary>
		public Task OpenDrawerAsync(SlideOutType slideOutType) {
			TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
			Action callback = () => tcs.SetResult(true);
			OpenDrawer(slideOutType, callback);
			return tcs.Task;
		}

		/// <summary>
		/// Completes once the drawer reports closed, or at once if it is already closed. An unknown
		/// type throws from CloseDrawer before the task is returned.
		/// </summary>
		public Task CloseDrawerAsync(SlideOutType slideOutType) {
			TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
			Action callback = () => tcs.SetResult(true);
			CloseDrawer(slideOutType, callback);
			return tcs.Task;
		}

		/// <summary>
		/// Requires the drawer views from OnPostCreate. An unknown type returns silently, unlike
		/// CloseDrawer, which throws.
		/// </summary>
		public void OpenDrawer(SlideOutType slideOutType, Action callback = null) {
			View drawerView = null;
			if (slideOutType == SlideOutType.Left) {
				drawerView = mLeftDrawerView;
			} else if (slideOutType == SlideOutType.Right) {
				drawerView = mRightDrawerView;
			} else {
				return;
			}
			if (!mDrawerLayout.IsDrawerOpen(drawerView)) {
				// Sliding drawer appears OnResume event wait for handler clear.
				EventHandler<SlideOutType> waitHandler = null;
				// Only this wait handler is removed.
				waitHandler = (obj, type) => {
					if (callback != null) {
						callback();
					}

					this.SlidingViewOpened -= waitHandler;
				};
				this.SlidingViewOpened += waitHandler;

				mDrawerLayout.OpenDrawer(drawerView);
			} else {
				if (callback != null) {
					callback();
				}
			}
		}

		/// <summary>
		/// Callback timing matches OpenDrawer, but the wait is on SlidingViewClosed.
		/// </summary>
		public void CloseDrawer(SlideOutType slideOutType, Action callback = null) {
			View drawerView = null;
			if (slideOutType == SlideOutType.Left) {
				drawerView = mLeftDrawerView;
			} else if (slideOutType == SlideOutType.Right) {
				drawerView = mRightDrawerView;
			} else {
				throw new ArgumentException();
			}
			if (mDrawerLayout.IsDrawerOpen(drawerView)) {
				// Sliding drawer close.
				EventHandler<SlideOutType> waitHandler = null;
				// Only this wait handler is removed.
				waitHandler = (obj, type) => {
					if (callback != null) {
						callback();
					}

					this.SlidingViewClosed -= waitHandler;
				};
				this.SlidingViewClosed += waitHandler;

				mDrawerLayout.CloseDrawer(drawerView);
			} else {
				if (callback != null) {
					callback();
				}
			}
		}

		public void CloseLeftDrawer() {
			if (mDrawerLayout.IsDrawerOpen(mLeftDrawerView)) {
				mDrawerLayout.CloseDrawer(mLeftDrawerView);
			}
		}

		public void CloseRightDrawer() {
			if (mDrawerLayout.IsDrawerOpen(mRightDrawerView)) {
				mDrawerLayout.CloseDrawer(mRightDrawerView);
			}
		}

		/// <summary>
		/// Below API 11 the keyboard is forced; later versions ask for an implicit show.
		/// </summary>
		public void ShowSoftKeyboard(View v) {
			if (((int)Android.OS.Build.VERSION.SdkInt) < 11) {
				ShowSoftKeyboard(v, ShowFlags.Forced);
			} else {
				ShowSoftKeyboard(v, ShowFlags.Implicit);
			}
		}

		/// <summary>
		/// Does nothing for a null view. Below API 11 the keyboard is toggled instead of shown for
		/// the given view.
		/// </summary>
		public void ShowSoftKeyboard(View v, ShowFlags flags) {
			InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
			if (v != null) {
				if (((int)Android.OS.Build.VERSION.SdkInt) < 11) {
					imm.ToggleSoftInput(flags, HideSoftInputFlags.ImplicitOnly);
				} else {
					imm.ShowSoftInput(v, flags);
				}
			}
		}

		public void HideSoftKeyboard(View v) {
			HideSoftKeyboard(v, HideSoftInputFlags.NotAlways);
		}

		/// <summary>
		/// Needs a view only for its window token; a null view does nothing. Below API 11 the flags
		/// argument is ignored and None is used.
		/// </summary>
		public void HideSoftKeyboard(View v, HideSoftInputFlags flags) {
			InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
			if (v != null) {
				IBinder flag = v.WindowToken;
				if (((int)Android.OS.Build.VERSION.SdkInt) < 11) {
					imm.HideSoftInputFromWindow(flag, HideSoftInputFlags.None);
				} else {
					imm.HideSoftInputFromWindow(flag, flags);
				}
			}
		}

		/// <summary>
		/// Saves the current request before locking. A second call before RestoreLockedOrientation
		/// saves the already-locked orientation, so restoring returns to that one.
		/// </summary>
		public void LockOrientation(ScreenOrientation orientation) {
			mBeforeLockedOrientation = RequestedOrientation;
			RequestedOrientation = orientation;
		}

		public void RestoreLockedOrientation() {
			RequestedOrientation = mBeforeLockedOrientation;
		}

		/// <summary>
		/// Walks the list from the end backwards and returns the newest non-null BaseFragment. For
		/// example, the list [A:BaseFragment, null, B:other] returns A. Returns null when no
		/// fragment manager, fragment list or BaseFragment exists.
		/// </summary>
		protected Fragment GetLastNotNullFragment() {
			//
			// Get last not null for BaseFragment from fragment manager
			//   - Good for handling orientation changes
			//

			if (SupportFragmentManager != null && SupportFragmentManager.Fragments != null && SupportFragmentManager.Fragments.Count > 0) {
				int i = SupportFragmentManager.Fragments.Count;
				while (i-- > 0) {
					Fragment fragment = SupportFragmentManager.Fragments[i];
					if (fragment != null && fragment is BaseFragment) {
						return fragment;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// True only while this screen has search, the view exists, and it is not collapsed to its
		/// icon.
		/// </summary>
		private bool IsSearchPanelExpanded() {
			return HasSearch && mSearchView != null && mSearchView.Iconified == false;
		}

		/// <summary>
		/// Reads the platform status_bar_height dimension; returns 0 when the resource is not
		/// found.
		/// </summary>
		public int GetStatusBarHeight() {
			int result = 0;
			int resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");
			if (resourceId > 0) {
				result = Resources.GetDimensionPixelSize(resourceId);
			}
			return result;
		}

		protected void SetStatusBarColor(int argb) {
			SetStatusBarColor(new Color(argb));
		}

		/// <summary>
		/// Below API 21 the status bar colour is left unchanged.
		/// </summary>
		protected void SetStatusBarColor(Color color) {
			if (((int)Android.OS.Build.VERSION.SdkInt) >= 21) {
				Window window = Window;
				window.AddFlags(global::Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
				window.SetStatusBarColor(color);
			}
		}

		/// <summary>
		/// Expects mLeftDrawerView and mRightDrawerView to exist whenever mDrawerLayout does. A
		/// side whose fragment returns no view gets its flag cleared and is locked closed;
		/// unlocking is left to InitActionBar.
		/// </summary>
		private void InitSlideOutDrawer(ISlidableFragment fragment) {
			if (mDrawerLayout != null) {
				// Set left
				View view = fragment.OnLeftMenuCreateView(LayoutInflater);
				mLeftDrawerView.RemoveAllViews();
				if (view != null) {
					HasLeftDrawer = true;
					mLeftDrawerView.AddView(view);
				} else {
					HasLeftDrawer = false;
					mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed, mLeftDrawerView);
				}

				// Set right
				view = fragment.OnRightMenuCreateView(LayoutInflater);
				mRightDrawerView.RemoveAllViews();
				if (view != null) {
					HasRightDrawer = true;
					// The right-menu item is shown exactly when a right drawer exists.
					IsRightOptionsMenuVisible = true;
					mRightDrawerView.AddView(view);
				} else {
					HasRightDrawer = false;
					IsRightOptionsMenuVisible = false;
					mDrawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedClosed, mRightDrawerView);
				}

				// Set activity
				mDrawerToggle = new SlideOutDrawerToggle(
					this,
					mDrawerLayout,
					mLeftDrawerView,
					mRightDrawerView,
					Resource.String.app_name,
					Resource.String.app_name
				);
				mDrawerLayout.AddDrawerListener(mDrawerToggle);
			}
		}

		/// <summary>
		/// The fragment is asked to destroy only the menu views it actually supplied, based on the
		/// flags set in InitSlideOutDrawer.
		/// </summary>
		private void UninitSlideOutDrawer(ISlidableFragment fragment) {
			if (HasLeftDrawer) {
				fragment.OnLeftMenuDestroyView();
			}
			if (HasRightDrawer) {
				fragment.OnRightMenuDestroyView();
			}
			if (mDrawerLayout != null) {
				mDrawerLayout.RemoveDrawerListener(mDrawerToggle);
			}
		}

		/// <summary>
		/// Lock modes follow the drawer flags, so each drawer can only be swiped open when the
		/// fragment supplied a view for it.
		/// </summary>
		private void InitActionBar(IActionBarFragment fragment) {
			if (mDrawerLayout != null && mLeftDrawerView != null && mRightDrawerView != null) {
				mDrawerLayout.SetDrawerLockMode(HasLeftDrawer ? DrawerLayout.LockModeUnlocked : DrawerLayout.LockModeLockedClosed, mLeftDrawerView);
				mDrawerLayout.SetDrawerLockMode(HasRightDrawer ? DrawerLayout.LockModeUnlocked : DrawerLayout.LockModeLockedClosed, mRightDrawerView);
			}
			if (SupportActionBar != null) {
				SupportActionBar.SetDisplayHomeAsUpEnabled(HasLeftDrawer);
				SupportActionBar.SetHomeButtonEnabled(HasLeftDrawer);
				// This default icon can be replaced by UpdateUiActionBarHomeIndicator at the end
				// of this method when the fragment is an ActionBarFragment.
				SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ico_barbutton_home);
				SupportActionBar.InvalidateOptionsMenu();
				SupportActionBar.SetHomeActionContentDescription("mnu_leftmenu");
			}

			UpdateUiActionBarIcon(fragment.ActionBarIcon);
			if (!IsDynamicTitle) {
				mTitle = fragment.ActionBarTitle;
				UpdateUiTitleText();
			}

			// HasSearch and CanPrevious are set before the indicator update so it sees the
			// fragment's values. Changing HasSearch also rebuilds the options menu.
			HasSearch = fragment.HasSearch;
			CanPrevious = fragment.CanPrevious;
			UpdateUiActionBarHomeIndicator();
		}

		private void UninitActionBar() {
		}

		/// <summary>
		/// Called by SlideOutDrawerToggle; completes OpenDrawer waits.
		/// </summary>
		protected void OnSlideOutDrawerOpened(SlideOutType type) {
			if (SlidingViewOpened != null) {
				// The delegate itself is passed as sender.
				SlidingViewOpened(this.SlidingViewOpened, type);
			}
		}

		protected void OnSlideOutDrawerClosed(SlideOutType type) {
			if (SlidingViewClosed != null) {
				SlidingViewClosed(this.SlidingViewClosed, type);
			}
		}

		/// <summary>
		/// Any fragment already under the same tag is removed in the same transaction as the new
		/// show. The transaction goes on the back stack, and Show commits it.
		/// </summary>
		public void ShowDialog(DialogFragment dialog, string tag) {
			Util.D.LogD("ShowDialog - {0}, {1}", tag, dialog);

			FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
			var prev = SupportFragmentManager.FindFragmentByTag(tag);
			if (prev != null) {
				Util.D.LogD("ShowDialog - Remove old dialog{0}, {1}", tag, prev);
				transaction.Remove(prev);
			}
			transaction.AddToBackStack(null);
			dialog.Show(transaction, tag);
		}

		/// <summary>
		/// Prefers dismissing through the fragment manager by tag. Falls back to the given instance
		/// when no fragment carries the tag.
		/// </summary>
		public void DismissDialog(BaseDialogFragment dialog, string tag) {
			if (IsDialogDisplayed(tag)) {
				InternalDismissDialog(tag);
			} else {
				if (dialog != null) {
					dialog.Dismiss();
				}
			}
		}

		/// <summary>
		/// The transaction is committed only when a dialog fragment with the tag is found;
		/// otherwise it is dropped unused.
		/// </summary>
		protected void InternalDismissDialog(string tag) {
			Util.D.LogD("DismissDialog - {0}", tag);
			FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
			var prev = SupportFragmentManager.FindFragmentByTag(tag) as DialogFragment;
			if (prev != null) {
				Util.D.LogD("DismissDialog found - {0}, {1}", tag, prev);
				prev.Dismiss();
				transaction.Remove(prev);
				transaction.Commit();
			}
		}

		/// <summary>
		/// Only builds the dialog and attaches handlers; nothing is shown until ShowAlert.
		/// </summary>
		public AlertDialogFragment CreateAlert(
			string title,
			string message,
			string positiveButtonText,
			EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null,
			string negativeButtonText = null,
			EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null,
			string neutralButtonText = null,
			EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null,
			EventHandler<DialogDismissEventArgs> dismissEventHandler = null) {
			AlertDialogFragment dialog = AlertDialogFragment.NewInstance(message, title, positiveButtonText, negativeButtonText, neutralButtonText);
			dialog.PositiveButtonEventHandler = positiveEventHandler;
			dialog.NegativeButtonEventHandler = negativeEventHandler;
			dialog.NeutralButtonEventHandler = neutralEventHandler;
			dialog.DismissedEventHandler = dismissEventHandler;
			return dialog;
		}

		/// <summary>
		/// A text resource id of -1 is the default for a button that is not given.
		/// </summary>
		public AlertDialogFragment CreateAlert(
			int titleResId, 
			int messageResId, 
			int positiveTextResId, 
			EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null,
			int negativeTextResId = -1, 
			EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null,
			int neutralTextResId = -1,
			EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null,
			EventHandler<DialogDismissEventArgs> dismissEventHandler = null) {

			AlertDialogFragment dialog = AlertDialogFragment.NewInstance(messageResId, titleResId, positiveTextResId, negativeTextResId, neutralTextResId);
			dialog.PositiveButtonEventHandler = positiveEventHandler;
			dialog.NegativeButtonEventHandler = negativeEventHandler;
			dialog.NeutralButtonEventHandler = neutralEventHandler;
			dialog.DismissedEventHandler = dismissEventHandler;
			return dialog;
		}

		/// <summary>
		/// Only one alert is kept. When paused, or when another alert is open, the given dialog is
		/// not shown, and the return value is the alert that is already open, or null. Callers can
		/// compare the result with their own dialog to see whether it was shown.
		/// </summary>
		public AlertDialogFragment ShowAlert(AlertDialogFragment dialog) {
			if (IsResumed && mAlertDialog == null) {
				mAlertDialog = dialog;
				mAlertDialog.Dismissed += HandleAlertDialogDismissed;
				ShowDialog(dialog, DLG_ALERT_STR);
			}
			return mAlertDialog;
		}

		public AlertDialogFragment CreateAndShowAlert(
			string title,
			string message,
			string positiveText, EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null, 
			string negativeText = null, EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null, 
			string neutralText = null, EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null,
			EventHandler<DialogDismissEventArgs> dismissEventHandler = null) {

			AlertDialogFragment dialog = CreateAlert(title, message, positiveText, positiveEventHandler, negativeText, negativeEventHandler, neutralText, neutralEventHandler, dismissEventHandler);
			return ShowAlert(dialog);
		}

		public AlertDialogFragment CreateAndShowAlert(
			int titleResId, 
			int messageResId, 
			int positiveTextResId, EventHandler<Android.Content.DialogClickEventArgs> positiveEventHandler = null, 
			int negativeTextResId = -1, EventHandler<Android.Content.DialogClickEventArgs> negativeEventHandler = null, 
			int neutralTextResId = -1, EventHandler<Android.Content.DialogClickEventArgs> neutralEventHandler = null,
			EventHandler<DialogDismissEventArgs> dismissEventHandler = null) {

			AlertDialogFragment dialog = CreateAlert(titleResId, messageResId, positiveTextResId, positiveEventHandler, negativeTextResId, negativeEventHandler, neutralTextResId, neutralEventHandler, dismissEventHandler);
			return ShowAlert(dialog);
		}

		public void DismissAlertDialog(AlertDialogFragment dialog) {
			DismissDialog(dialog, DLG_ALERT_STR);
		}

		/// <summary>
		/// Unsubscribes from the dismissed dialog and clears mAlertDialog only when it is the
		/// tracked alert, which lets the next ShowAlert go through.
		/// </summary>
		private void HandleAlertDialogDismissed(object sender, DialogDismissEventArgs e) {
			lock (mLocker) {
				AlertDialogFragment d = sender as AlertDialogFragment;
				if (d != null) {
					d.Dismissed -= HandleAlertDialogDismissed;
				}
				if (mAlertDialog == sender) {
					mAlertDialog = null;
				} else {
					Util.D.LogW("HandleDialogDismissed - Dialog dismissed is not same as current instance.");
				}
			}
		}

		/// <summary>
		/// True whenever any fragment is registered under the tag, whether or not it is visible.
		/// </summary>
		public bool IsDialogDisplayed(string tag) {
			return SupportFragmentManager.FindFragmentByTag(tag) != null;
		}

		/// <summary>
		/// Returning true marks the text change as handled; subclasses override both methods to
		/// react to search input.
		/// </summary>
		public virtual bool OnQueryTextChange(string newText) {
			return true;
		}

		public virtual bool OnQueryTextSubmit(string query) {
			return true;
		}

		/// <summary>
		/// Starts App Center with analytics and crash reporting; only warnings and above are
		/// logged.
		/// </summary>
		private void EnableCrashReporting() {
			AppCenter.Start(AppConstants.HOCKEYAPP_ID, typeof(Analytics), typeof(Crashes));

			AppCenter.LogLevel = LogLevel.Warn;
		}

		public bool SupportReselectFarm {
			get; protected set;
		}

		/// <summary>
		/// Starts the reselect screen only when the settings say a farm switch is required, and
		/// returns whether it started.
		/// </summary>
		protected bool CheckFarmReselect() {
			if (mAppSettings.SwitchFarmRequired) {
				return ReselectFarm();
			}
			return false;
		}

		/// <summary>
		/// Returns true only if the reselect activity was started; NewTask with ClearTask replaces
		/// the current task.
		/// </summary>
		private bool ReselectFarm() {
			try {
				Intent intent = new Intent("MILEZO.MOB.Plugins.Main.UI.Farms.Reselect.FarmReselectActivity");
				intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

				StartActivity(intent);
				return true;
			} catch (ActivityNotFoundException e) {
				Util.D.LogC("Class not found: {0}", e);
			}
			return false;
		}

		public bool SupportReconnection {
			get; protected set;
		}

		/// <summary>
		/// Short-circuit: the data loading screen starts only from the Idle state.
		/// </summary>
		protected bool CheckReconnect() {
			return mConnectionManager.State.Name == ConnectionStateType.Idle && Reconnect();
		}
		/// <summary>
		/// Unlike the reselect and sign-in paths, the loading screen opens on top of the current
		/// task. Returns false if the activity cannot be found.
		/// </summary>
		private bool Reconnect() {
			try {
				Intent intent = new Intent("MILEZO.MOB.Plugins.Main.UI.DataLoading.DataLoadingActivity");
				intent.PutExtra("type", 1);
				StartActivity(intent);

				return true;
			} catch (ActivityNotFoundException e) {
				Util.D.LogC("Class not found: {0}", e);
			}
			return false;
		}

		/// <summary>
		/// Callback from the action bar fragment. It updates the title whatever the value of
		/// IsDynamicTitle.
		/// </summary>
		public void ActionTitleChanged(IActionBarFragment actionBarFragment, string title) {
			mTitle = title;
			UpdateUiTitleText();
		}

		/// <summary>
		/// Opening the search from its icon switches the home indicator to "up".
		/// </summary>
		private class SearchViewClickListener : Java.Lang.Object, View.IOnClickListener {
			private BaseActivity mActivity;
			public SearchViewClickListener(BaseActivity activity) { mActivity = activity; }

			public void OnClick(View v) {
				mActivity.UpdateUiActionBarHomeIndicator();
			}
		}

		private class SearchViewCloseListener : Java.Lang.Object, SearchView.IOnCloseListener {
			private BaseActivity mActivity;
			public SearchViewCloseListener(BaseActivity activity) { mActivity = activity; }

			/// <summary>
			/// Returning false lets the search view run its own close and collapse after the
			/// indicator is refreshed.
			/// </summary>
			public bool OnClose() {
				mActivity.UpdateUiActionBarHomeIndicator();
				return false;
			}
		}

		/// <summary>
		/// Only the left drawer drives the base toggle, so the home icon reacts only to the left
		/// side. Both sides report opened and closed events back to the activity.
		/// </summary>
		private class SlideOutDrawerToggle : ActionBarDrawerToggle {
			private BaseActivity mActivity;
			private View mLeftDrawerView;
			private View mRightDrawerView;
			public SlideOutDrawerToggle(BaseActivity activity, DrawerLayout drawerLayout, View leftDrawerView, View rightDrawerView, int openDrawerContentDescRes, int closeDrawerContentDescRes)
				: base(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes) {
				mActivity = activity;
				mLeftDrawerView = leftDrawerView;
				mRightDrawerView = rightDrawerView;
			}

			public override void OnDrawerOpened(View drawerView) {
				if (drawerView == mLeftDrawerView) {
					base.OnDrawerOpened(drawerView);
					mActivity.OnSlideOutDrawerOpened(SlideOutType.Left);
				} else if (drawerView == mRightDrawerView) {
					mActivity.OnSlideOutDrawerOpened(SlideOutType.Right);
				}
			}

			public override void OnDrawerClosed(View drawerView) {
				if (drawerView == mLeftDrawerView) {
					base.OnDrawerClosed(drawerView);
					mActivity.OnSlideOutDrawerClosed(SlideOutType.Left);
				} else if (drawerView == mRightDrawerView) {
					mActivity.OnSlideOutDrawerClosed(SlideOutType.Right);
				}
			}

			/// <summary>
			/// Slide progress of the right drawer is ignored, so the home icon animates only for
			/// the left drawer.
			/// </summary>
			public override void OnDrawerSlide(View drawerView, float slideOffset) {
				if (drawerView == mLeftDrawerView) {
					base.OnDrawerSlide(drawerView, slideOffset);
				}
			}
		}
	}
}
