/*
 * Builds the left navigation drawer: a main list of rows, a second "expanded" list that can
 * replace it, and an optional sync-status footer. The menu entry types come from
 * LeftMenuController. Each type is matched to the first entry of that type offered by the UI
 * plugins in PluginHost, which renders the row and handles its click. The expanded list comes only
 * from the FarmSelection entry's expanded view, and ShowExpandView and HideExpandView swap between
 * the two lists. The expected order is constructor, then Initialize, then Uninitialize. Initialize
 * sets up the footer before CreateLeftMenuView receives it. Each row's Tag holds a LeftMenuKey,
 * which click handlers use to find the owning entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Plugins.Main.Core.Menu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.MultipleList;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Plugins.Entries.Menus;
using MILEZO.MOB.UI.Widget;
using MOB.Common;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Main.UI.LeftMenu
{
    public class LeftNavigationMenu : BaseMenu, IMilezoExpandableMenu, IMilezoNavigationMenu
    {
        /// <summary>
        /// Main rows use a null PluginName, while expanded rows store their position as a string in
        /// PluginName. This keeps the two kinds of key distinct even though expanded rows share the
        /// FarmSelection type.
        /// </summary>
        class LeftMenuKey
        {
            public PluginEntryType Type { get; set; }

            public string PluginName { get; set; }

            /// <summary>
            /// A null PluginName falls back to the type's hash alone. This matches Equals, which
            /// treats two null names as equal.
            /// </summary>
            public override int GetHashCode()
            {
                if (this.PluginName != null)
                {
                    return this.Type.GetHashCode() ^ this.PluginName.GetHashCode();
                }
                return this.Type.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (!(obj is LeftMenuKey))
                {
                    return false;
                }

                return this.Equals((LeftMenuKey)obj);
            }

            public bool Equals(LeftMenuKey other)
            {
                if (this.Type != other.Type)
                {
                    return false;
                }

                return this.PluginName == other.PluginName;
            }

            public static bool operator ==(LeftMenuKey key1, LeftMenuKey key2)
            {
                return key1.Equals(key2);
            }

            public static bool operator !=(LeftMenuKey key1, LeftMenuKey key2)
            {
                return !key1.Equals(key2);
            }
        }

        ApplicationSettings mAppSettings;
        LeftMenuController mController;
        Handler mHandler;

        View mLeftMenuView;
        Context mContext;
        LayoutInflater mInflater;

        MILEZOProgressBar mProgressBar;
        RecyclerView mLeftMenuRecyclerView;
        RecyclerView mExpandedRecyclerView;
        FrameLayout mFooterFrame;

        View mViewSync;
        MILEZO.MOB.UI.Widget.TextView mTxtSync;
        ImageView mImgSync;
        Android.Views.Animations.RotateAnimation mRotateAnimation;

        private List<IUIPlugin> mUIPlugins;
        private PluginEntryType mSelectedEntryType;
        private IExpandableMenuViewEntry mExpandedPluginEntry;
        /// <summary>
        /// mMenuViewEntries maps a key to its plugin entry for click dispatch. mViewItems and
        /// mExpandedViewItems map keys to rows so the click handlers can be detached in
        /// Uninitialize.
        /// </summary>
        private Dictionary<LeftMenuKey, IPluginMenuEntry> mMenuViewEntries;
        private Dictionary<LeftMenuKey, IRecyclerViewItem> mViewItems;
        private Dictionary<LeftMenuKey, IRecyclerViewItem> mExpandedViewItems;

        private List<IRecyclerViewItem> mListItems;
        /// <summary>
        /// The setter rebinds the adapter only when a different list instance is assigned. Adding
        /// to the current list does not refresh it, so callers that add rows must notify the
        /// adapter themselves.
        /// </summary>
        public List<IRecyclerViewItem> ListItems
        {
            get
            {
                return mListItems;
            }
            set
            {
                if (mListItems != value)
                {
                    mListItems = value;
                    UpdateListItems();
                }
            }
        }

        private List<IRecyclerViewItem> mExpandedListItems;
        public List<IRecyclerViewItem> ExpandedListItems
        {
            get
            {
                return mExpandedListItems;
            }
            set
            {
                if (mExpandedListItems != value)
                {
                    mExpandedListItems = value;
                    UpdateExpandedListItems();
                }
            }
        }

        bool mIsLoading;
        /// <summary>
        /// While true, both click handlers ignore taps, and the setter shows the progress bar.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    this.UpdateUiLoading();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // mProgressBar exists only after CreateLeftMenuView, so IsLoading should change only
            // after Initialize.
            this.RunOnUiThread(() =>
            {
                mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        protected BaseRecyclerViewAdapter mAdapter;
        protected BaseRecyclerViewAdapter mExpandedAdapter;
        /// <summary>
        /// Always true here, so every row in both adapters starts enabled.
        /// </summary>
        bool mIsEnabled = true;
        public LeftNavigationMenu(Context context, LayoutInflater inflater, PluginEntryType selectEntryType)
        {
            mContext = context;
            mInflater = inflater;

            mAdapter = new BaseRecyclerViewAdapter();
            mAdapter.AllItemsEnabled = mIsEnabled;
            mExpandedAdapter = new BaseRecyclerViewAdapter();
            mExpandedAdapter.AllItemsEnabled = mIsEnabled;

            mAppSettings = AppState.Instance.Container.GetInstance<ApplicationSettings>();
            mController = AppState.Instance.Container.GetInstance<LeftMenuController>();
            mHandler = new Handler(Looper.MainLooper);

            PluginHost pluginHost = AppState.Instance.Container.GetInstance<PluginHost>();
            // The plugin list is captured once, in plugin-host order. Plugins added after
            // construction never contribute rows.
            mUIPlugins = pluginHost.Plugins.Where(p => p.Value is IUIPlugin).Select(p => (IUIPlugin)p.Value).ToList();

            // The row of this type is drawn as selected, and tapping it only closes the drawer.
            mSelectedEntryType = selectEntryType;

            mMenuViewEntries = new Dictionary<LeftMenuKey, IPluginMenuEntry>();
            mViewItems = new Dictionary<LeftMenuKey, IRecyclerViewItem>();
            mExpandedViewItems = new Dictionary<LeftMenuKey, IRecyclerViewItem>();
        }

        public void Initialize()
        {
            // InitializeLeftMenuOptions is async void and returns at its first await. The empty
            // list is therefore bound and the view created before the rows arrive. The footer must
            // be initialized before CreateLeftMenuView, which takes mViewSync as its footer.
            this.InitializeLeftMenuOptions();
            this.InitializeFooterView();

            this.CreateLeftMenuView(mInflater, mViewSync);
        }

        public void Uninitialize()
        {
            this.UninitializeLeftMenuOptions();

            this.UninitializeFooterView();
        }

        public View GetLeftMenuView()
        {
            return mLeftMenuView;
        }

        public Task ShowAsync()
        {
            return AppState.Instance.CurrentActivity.OpenDrawerAsync(SlideOutType.Left);
        }

        public Task HideAsync()
        {
            return AppState.Instance.CurrentActivity.CloseDrawerAsync(SlideOutType.Left);
        }

        #region Private APIs

#region Code for Expanded View
        protected virtual void CreateLeftMenuView(LayoutInflater inflater, View footerView)
        {
            // Inflated with no parent, so the caller gets the view through GetLeftMenuView and
            // attaches it.
            mLeftMenuView = inflater.Inflate(Resource.Layout.left_menu, null);

            mProgressBar = mLeftMenuView.FindViewById<MILEZOProgressBar>(Resource.Id.LeftMenu_ProgressBar);

            mLeftMenuRecyclerView = mLeftMenuView.FindViewById<RecyclerView>(Resource.Id.LeftMenu_RecyclerView);
            mLeftMenuRecyclerView.SetAdapter(mAdapter);
            mLeftMenuRecyclerView.SetLayoutManager(new LinearLayoutManager(mContext, LinearLayoutManager.Vertical, false));

            mExpandedRecyclerView = mLeftMenuView.FindViewById<RecyclerView>(Resource.Id.LeftMenu_ExpandedRecyclerView);
            mExpandedRecyclerView.SetAdapter(mExpandedAdapter);
            mExpandedRecyclerView.SetLayoutManager(new LinearLayoutManager(mContext, LinearLayoutManager.Vertical, false));

            mFooterFrame = mLeftMenuView.FindViewById<FrameLayout>(Resource.Id.LeftMenu_Footer);
            // A null footer, as in demo mode, leaves the frame empty and hidden.
            if (footerView != null)
            {
                mFooterFrame.RemoveAllViews();
                mFooterFrame.AddView(footerView);
                mFooterFrame.Visibility = ViewStates.Visible;
            }
            else
            {
                mFooterFrame.RemoveAllViews();
                mFooterFrame.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The two lists occupy the same area, and only one is visible at a time. The footer is
        /// hidden together with the main list.
        /// </summary>
        public void ShowExpandView()
        {
            mLeftMenuRecyclerView.Visibility = ViewStates.Gone;
            mFooterFrame.Visibility = ViewStates.Gone;
            mExpandedRecyclerView.Visibility = ViewStates.Visible;
        }

        public void HideExpandView()
        {
            mLeftMenuRecyclerView.Visibility = ViewStates.Visible;
            mFooterFrame.Visibility = ViewStates.Visible;
            mExpandedRecyclerView.Visibility = ViewStates.Gone;
        }
        #endregion

        private IRecyclerViewItem CreateViewItem(PluginEntryType entryType)
        {
            // Takes the first entry of the requested type across all plugins. If that entry is not
            // an IPluginMenuEntry, or no entry exists, no row is created. A type the controller
            // lists twice would make the dictionary Add throw, because the keys would be equal.
            IPluginMenuEntry menuEntry = this.mUIPlugins.SelectMany(p => p.GetEntries()).FirstOrDefault(entries => entries.Type == entryType) as IPluginMenuEntry;
            if (menuEntry != null)
            {
                LeftMenuKey key = new LeftMenuKey { Type = entryType };

                IRecyclerViewItem item = menuEntry.CreateMenuView(this.mContext, entryType == this.mSelectedEntryType);
                item.Tag = key;
                item.RowIndexClicked += this.HandleLeftMenuClick;

                this.mMenuViewEntries.Add(key, menuEntry);
                this.mViewItems.Add(key, item);

                return item;
            }

            return null;
        }

        private async void InitializeLeftMenuOptions()
        {
            // Assigned before the await, so the adapter is already bound to this instance. Rows
            // added below go into the same list and are shown by NotifyDataSetChanged at the end.
            this.ListItems = new List<IRecyclerViewItem>();

            var menuItemsResult = await this.mController.GetData();
            foreach (var entryType in menuItemsResult.Data)
            {
                IRecyclerViewItem item = this.CreateViewItem(entryType);
                if (item != null)
                {
                    this.ListItems.Add(item);
                }
            }

            // Only the FarmSelection entry supplies the expanded submenu. If no plugin provides it, the
            // expanded list stays empty.
            this.ExpandedListItems = new List<IRecyclerViewItem>();
            var expView = CreateExpandedViewItem(PluginEntryType.FarmSelection, null);
            if (expView != null)
            {
                this.ExpandedListItems.AddRange(expView);
            }
            // AddRange bypasses the property setter, so the expanded adapter is rebound and
            // notified here explicitly.
            UpdateExpandedListItems();
            NotifyDataSetChanged();
        }

        private void UninitializeLeftMenuOptions()
        {
            // Detaching the handlers stops rows that outlive this menu from calling back into it.
            foreach (var i in this.mViewItems)
            {
                i.Value.RowIndexClicked -= this.HandleLeftMenuClick;
            }

            foreach (var i in this.mMenuViewEntries)
            {
                var item = mViewItems[i.Key];
            }

            foreach (var i in this.mExpandedViewItems)
            {
                i.Value.RowIndexClicked -= this.HandleLeftMenuExpandClick;
            }

            // Clearing the dictionaries lets Initialize run again without duplicate-key errors
            // from Add.
            this.mViewItems.Clear();
            this.mMenuViewEntries.Clear();
            this.mExpandedViewItems.Clear();
        }

        private void InitializeFooterView()
        {
            // In demo mode there is no footer and no subscription to sync status, and
            // UninitializeFooterView skips teardown because mViewSync is null.
            if (mAppSettings.IsDemo)
            {
                mViewSync = null;
                return;
            }

            // Subscribing before mController.Initialize means status changes raised during
            // initialization are not missed.
            mController.SyncStatusUpdated += this.OnSyncStatusChanged;
            mController.Initialize();

            mViewSync = mInflater.Inflate(Resource.Layout.left_menu_row_sync_status, null);

            mTxtSync = mViewSync.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.left_menu_sync_status);
            mImgSync = mViewSync.FindViewById<ImageView>(Resource.Id.left_menu_sync_icon);

            mViewSync.Click += this.HandleLeftMenuSyncClick;

            // A full turn around the icon's centre (pivot 0.5, 0.5 relative to itself), taking 2.5
            // s per turn at constant speed and repeating forever. UpdateFooterViewData runs it
            // only while downloading.
            mRotateAnimation = new Android.Views.Animations.RotateAnimation(0f, 360.0f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f, Android.Views.Animations.Dimension.RelativeToSelf, 0.5f);
            mRotateAnimation.Duration = 2500;
            mRotateAnimation.RepeatCount = Android.Views.Animations.Animation.Infinite;
            mRotateAnimation.Interpolator = new Android.Views.Animations.LinearInterpolator();

            // Seeds the footer with the current status, because the event fires only on later
            // changes.
            UpdateFooterViewData(mController.GetSyncStatus(), mController.GetSyncStatusMessage());
        }

        private void UninitializeFooterView()
        {
            // mViewSync is non-null only when InitializeFooterView got past the demo check, so
            // this undoes exactly that setup.
            if (mViewSync != null)
            {
                mViewSync.Click -= this.HandleLeftMenuSyncClick;
                mViewSync = null;

                mRotateAnimation.Reset();
                mRotateAnimation = null;

                mController.Uninitialize();
                mController.SyncStatusUpdated -= this.OnSyncStatusChanged;
            }
        }

        private List<IRecyclerViewItem> CreateExpandedViewItem(PluginEntryType entryType, string pluginName)
        {
            // The matched entry is kept in mExpandedPluginEntry, because expanded-row clicks are
            // routed to it by row position.
            IExpandableMenuViewEntry menuEntry = this.mUIPlugins.SelectMany(p => p.GetEntries()).FirstOrDefault(entries => entries.Type == entryType) as IExpandableMenuViewEntry;
            if (menuEntry != null)
            {
                this.mExpandedPluginEntry = menuEntry;

                var items = menuEntry.CreateExpandedView(this.mContext);

                int i = 0;
                foreach (var item in items)
                {
                    // Rows get keys "0", "1", "2" and so on in list order. A click on the third
                    // row parses "2" back and passes 2 to InvokeExpandedMenuAsync.
                    LeftMenuKey key = new LeftMenuKey { PluginName = i.ToString(), Type = entryType };
                    item.Tag = key;
                    item.RowIndexClicked += this.HandleLeftMenuExpandClick;

                    this.mExpandedViewItems.Add(key, item);
                    i++;
                }

                return items;
            }

            return null;
        }

        /// <summary>
        /// Refreshes only the main list's adapter.
        /// </summary>
        private void NotifyDataSetChanged()
        {
            if (mAdapter != null)
            {
                mAdapter.NotifyDataSetChanged();
            }
        }

        private void UpdateFooterViewData(SyncStatus syncStatus, string message)
        {
            // Stopped status disables the footer: taps are ignored and the disabled icon is shown.
            // Only DownloadingStart spins the icon.
            bool isEnabled = syncStatus != SyncStatus.Stopped;
            if (mViewSync != null)
            {
                // A disabled view receives no clicks, so sync cannot be started while the status
                // is Stopped.
                mViewSync.Enabled = isEnabled;

                mTxtSync.Text = message;
                mImgSync.SetImageResource(isEnabled ? Resource.Drawable.ico_menu_sync : Resource.Drawable.ico_menu_sync_disabled);
                // The icon is tinted the same colour whatever the status is.
                mImgSync.SetColorFilter(new global::Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(mViewSync.Context, Resource.Color.textview_white_normal)));

                if (syncStatus == SyncStatus.DownloadingStart) 
                {
                    mImgSync.StartAnimation(mRotateAnimation);
                }
                else
                {
                    mImgSync.ClearAnimation();
                }
            }
        }
#endregion

        #region EventHandler

        private void HandleLeftMenuClick(object sender, int index)
        {
            if (this.IsLoading)
            {
                return;
            }

            var listItem = sender as IRecyclerViewItem;
            if (listItem != null)
            {
                var key = (LeftMenuKey)listItem.Tag;
                // Keys not in the dictionary are ignored, for example after Uninitialize has
                // cleared it.
                if (this.mMenuViewEntries.ContainsKey(key))
                {
                    var menuEntry = this.mMenuViewEntries[key];
                    if (this.mSelectedEntryType != menuEntry.Type)
                    {
                        // The entry's task is not awaited, so the handler returns immediately.
                        menuEntry.InvokeMenuAsync(this.mContext, this).Forget();
                    }
                    else
                    {
                        this.HideAsync().Forget();
                    }
                }
            }
        }

        private async void HandleLeftMenuExpandClick(object sender, int index)
        {
            if (this.IsLoading)
            {
                return;
            }
            var listItem = sender as IRecyclerViewItem;
            if (listItem != null)
            {
                var key = (LeftMenuKey)listItem.Tag;
                // The expanded row's position, parsed from its key, tells the FarmSelection entry
                // which row was tapped.
                await this.mExpandedPluginEntry.InvokeExpandedMenuAsync(this.mContext, this, int.Parse(key.PluginName));
            }
        }

        private void HandleLeftMenuSyncClick(object sender, EventArgs e)
        {
            this.mController.StartSyncNow();
        }

        /// <summary>
        /// The status may arrive off the main thread, so the footer update is posted to the main
        /// looper. The status is re-read from the controller when the post runs, while the message
        /// comes from the event.
        /// </summary>
        private void OnSyncStatusChanged(SyncStatus status, string message)
        {
            this.mHandler.Post(() =>
            {
                this.UpdateFooterViewData(mController.GetSyncStatus(), message);
            });
        }

 #endregion

        private void UpdateListItems()
        {
            if (mAdapter != null)
            {
                // A null list keeps the adapter's previous data but still triggers a refresh.
                if (this.ListItems != null)
                {
                    mAdapter.Datas = this.ListItems;
                }
                mAdapter.NotifyDataSetChanged();
            }
        }

        private void UpdateExpandedListItems()
        {
            if (mExpandedAdapter != null)
            {
                if (this.ExpandedListItems != null)
                {
                    mExpandedAdapter.Datas = this.ExpandedListItems;
                }
                mExpandedAdapter.NotifyDataSetChanged();
            }
        }
    }
}
