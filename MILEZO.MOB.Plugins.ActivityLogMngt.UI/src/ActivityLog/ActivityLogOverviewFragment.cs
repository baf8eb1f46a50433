/*
 * Shows the activity log list screen: a RecyclerView of records with a category filter, a loading
 * indicator, an empty-list message, and an add button that is visible only when the user holds at
 * least one write permission. Records are fetched from ActivityLogOverviewController each time the
 * fragment resumes and are passed to ActivityLogOverviewAdapter through the Data property. The
 * IsLoading, Data and CategoryTypeFilter setters store their value and then post a UI refresh that
 * only takes effect while the fragment is resumed, which is why OnResume runs each refresh again
 * after loading. The scroll offset, filter and loading flag survive recreation through the saved
 * bundle. Row taps reach the hosting activity through IActivityLogOverviewListener.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Resources;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.ResourcesData.ActivityLogs.Controllers;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MOB.Common.Data;
using MOB.Common.Util;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.ActivityLog
{
    class ActivityLogOverviewFragment : SlideOutFragment, FilterSelectionDialog.IFilterSelectionDialogListener
    {
        /// <summary>
        /// Bundle keys written in OnSaveInstanceState and read back in OnCreate.
        /// </summary>
        private const string STATE_SCROLL_X = "mScrollX";
        private const string STATE_SCROLL_Y = "mScrollY";
        private const string STATE_CATEGORYTYPE_FILTER = "CategoryTypeFilter";
        private const string STATE_LOADING = "IsLoading";

        private LeftNavigationMenu mLeftMenuView;

        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private TextView mFilterModeTextView;
        private TextView mNoActivityTextView;
        private FloatingActionButton mAddActivity;
        private IMenuItem mMenuFilter;

        /// <summary>
        /// Holds the hosting context when it implements the interface, and is null otherwise. It is
        /// set in OnAttach and cleared in OnDetach.
        /// </summary>
        private IActivityLogOverviewListener mListener;
        private ActivityLogOverviewController mController;
        private ActivityLogOverviewAdapter mAdapter;

        private bool mIsLoading;
        /// <summary>
        /// This same list instance is handed to the adapter, which keeps it as its Datas.
        /// </summary>
        private List<ActivityLogRecordData> mData;
        private CategoryTypeFilter mCategoryTypeFilter;
        /// <summary>
        /// -1 means no scroll offset has been recorded yet.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }

            set
            {
                // The UI is refreshed only when the value actually changes.
                if(mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        public List<ActivityLogRecordData> Data
        {
            get
            {
                return mData;
            }

            set
            {
                // This is a reference comparison, so only a new list instance triggers
                // UpdateUiData.
                if(mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        public CategoryTypeFilter CategoryTypeFilter
        {
            get
            {
                return mCategoryTypeFilter;
            }

            set
            {
                if(mCategoryTypeFilter != value)
                {
                    mCategoryTypeFilter = value;
                    UpdateUiSelectedCategoryTypeFilter();
                }
            }
        }

        private void UpdateUiIsLoading()
        {
            // IsResumed is checked when the posted action runs, so calls made before OnResume or
            // after OnPause have no visible effect.
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if(mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            });
        }

        /// <summary>
        /// Reapplies the filter to the adapter and sets the banner. All hides the banner and leaves
        /// its text empty. Each of the other three filters shows the banner with the FilterBy
        /// format filled with its category label.
        /// </summary>
        private void UpdateUiSelectedCategoryTypeFilter()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.ShowFilterData(CategoryTypeFilter);
                    }

                    string selectedType = string.Empty;
                    switch (CategoryTypeFilter)
                    {
                        case CategoryTypeFilter.All:
                            mFilterModeTextView.Visibility = ViewStates.Gone;
                            break;
                        case CategoryTypeFilter.FarmOnly:
                            mFilterModeTextView.Visibility = ViewStates.Visible;
                            selectedType = string.Format(ActivityLogMngtStrings.ActivityLogOverview_FilterBy,
                                ActivityLogMngtStrings.ActivityCategoryTypeFilter_ShowFarmOnly);
                            break;
                        case CategoryTypeFilter.LocationOnly:
                            mFilterModeTextView.Visibility = ViewStates.Visible;
                            selectedType = string.Format(ActivityLogMngtStrings.ActivityLogOverview_FilterBy,
                                ActivityLogMngtStrings.ActivityCategoryTypeFilter_ShowLocationOnly);
                            break;
                        case CategoryTypeFilter.SiloOnly:
                            mFilterModeTextView.Visibility = ViewStates.Visible;
                            selectedType = string.Format(ActivityLogMngtStrings.ActivityLogOverview_FilterBy,
                                ActivityLogMngtStrings.ActivityCategoryTypeFilter_ShowSiloOnly);
                            break;
                    }

                    mFilterModeTextView.Text = selectedType;
                }
            });
        }

        /// <summary>
        /// The message is shown when Data is null or empty and hidden when Data has at least one
        /// record, whatever filter is active.
        /// </summary>
        private void UpdateUiNoActivityMessage()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if(Data != null && Data.Count > 0)
                    {
                        mNoActivityTextView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        mNoActivityTextView.Visibility = ViewStates.Visible;
                    }
                }
            });
        }

        /// <summary>
        /// The arguments bundle starts empty, and this fragment reads no arguments.
        /// </summary>
        public static ActivityLogOverviewFragment NewInstance()
        {
            var fragment = new ActivityLogOverviewFragment();
            var bundle = new Bundle();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Save to outState the current scroll before the fragment is destroyed
            if (mRecyclerView != null)
            {
                // Offsets are read only while the view exists. Otherwise the values last restored
                // or recorded are saved again.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            
            outState.PutInt(STATE_SCROLL_X, mScrollX);
            outState.PutInt(STATE_SCROLL_Y, mScrollY);
            outState.PutInt(STATE_CATEGORYTYPE_FILTER, (int)CategoryTypeFilter);
            outState.PutBoolean(STATE_LOADING, IsLoading);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the app's container. OnResume and OnPause rely on it being
            // set here.
            mController = AppState.Instance.Container.GetInstance<ActivityLogOverviewController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(STATE_SCROLL_X);
                mScrollY = savedInstanceState.GetInt(STATE_SCROLL_Y);
                // The setter compares against the default filter value, so restoring All leaves
                // the UI untouched. Any other value only posts an update that is skipped while the
                // fragment is not resumed.
                CategoryTypeFilter = (CategoryTypeFilter)savedInstanceState.GetInt(STATE_CATEGORYTYPE_FILTER);
                IsLoading = savedInstanceState.GetBoolean(STATE_LOADING);
            }
            else
            {
                // On a fresh start Data gets an empty list, so the adapter built in OnCreateView
                // has one. On recreation Data stays null here, and the adapter replaces null with
                // its own empty list.
                Data = new List<ActivityLogRecordData>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated with a null root, so it is not attached to the container
            // here.
            var view = inflater.Inflate(Resource.Layout.fragment_activitylogoverview, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.activitylogoverview_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.activitylogoverview_progressbar);
            mFilterModeTextView = view.FindViewById<TextView>(Resource.Id.activitylogoverview_filtermode);
            mNoActivityTextView = view.FindViewById<TextView>(Resource.Id.activitylogoverview_noactivity);
            mNoActivityTextView.Text = ActivityLogMngtStrings.ActivityLogOverview_NoActivityMsg;
            mAddActivity = view.FindViewById<FloatingActionButton>(Resource.Id.activitylogoverview_addactivity);

            // The adapter receives mData directly and copies all its records into its filtered
            // list, which matches the All filter.
            mAdapter = new ActivityLogOverviewAdapter(mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            // The add button is visible when at least one of four write permissions is held: farm,
            // location, silo or broiler.
            mAddActivity.Visibility = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_FARM_ACTIVITY) ||
                MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY) ||
                MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY) ||
                MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY) ? ViewStates.Visible : ViewStates.Gone;

            // This is required for OnCreateOptionsMenu to be called so the filter item appears.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The as cast yields null when the host does not implement the listener.
            mListener = context as IActivityLogOverviewListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so each resume adds exactly one
            // subscription.
            mAdapter.ItemRowClicked += HandleOnRowClicked;
            mAddActivity.Click += AddActivity_Click;

            // Show loading
            IsLoading = true;
            // Code after this await runs once the data call completes, which may be after the
            // fragment has paused. In that case the posted refreshes skip their work because
            // IsResumed is false.
            var result = await mController.GetData();
            HandleGetData(result);
            IsLoading = false;

            // These explicit refreshes are needed because the setters skip the UI when a value did
            // not change, and the updates posted from OnCreate were dropped while the fragment was
            // not resumed.
            UpdateUiIsLoading();
            UpdateUiData();
            UpdateUiSelectedCategoryTypeFilter();
            UpdateUiNoActivityMessage();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Cancel any pending data request
            mController.CancelAllRequests();

            // Detaching mirrors OnResume so a later resume does not add a second subscription.
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
            mAddActivity.Click -= AddActivity_Click;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_activitylog_overview, menu);
            mMenuFilter = menu.FindItem(Resource.Id.activitylog_overview_menu_filter);
            mMenuFilter.SetTitle(MOB.Core.Resources.Strings.Right_Menu_Filter);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // mMenuFilter is set in OnCreateOptionsMenu, which runs before any menu item can be
            // selected.
            if(mMenuFilter.ItemId == item.ItemId)
            {
                ShowFilterDialog();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Passes the record's resource, related and activity ids to the hosting activity.
        /// </summary>
        private void HandleOnRowClicked(ActivityLogRecordData record)
        {
            string resourceId = record.ActivityLog.ResourceId;
            string relatedId = record.ActivityLog.RelatedId;
            string activityId = record.ActivityLog.Id;

            mListener.ActivityLogSelected(resourceId, relatedId, activityId);
        }

		/// <summary>
		/// Success replaces Data with the returned list. Cancelled is ignored. Error shows an alert
		/// with the error message and keeps the previous data.
		/// </summary>
		private void HandleGetData(MilezoEventArgs<List<ActivityLogRecordData>> e)
		{
			switch (e.State)
			{
				case ResultState.Success:
					Data = e.Data;
					break;

				case ResultState.Cancelled:
					break;

				case ResultState.Error:
					CreateAndShowAlert(MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
						MOB.Core.Resources.Strings.App_OK);
					break;
			}
		}

        private void AddActivity_Click(object sender, EventArgs e)
        {
            // Opens the add-activity screen.
            Intent intent = new Intent(Context, typeof(ActivityLogAddActivityActivity));
            StartActivity(intent);
        }

        /// <summary>
        /// Builds the side menu for the ActivityLog entry. OnLeftMenuDestroyView later undoes its
        /// Initialize call.
        /// </summary>
        public override View OnLeftMenuCreateView(LayoutInflater inflater)
        {
            mLeftMenuView = new LeftNavigationMenu(Context, inflater, MILEZO.MOB.Common.Plugins.PluginEntryType.ActivityLog);
            mLeftMenuView.Initialize();
            return mLeftMenuView.GetLeftMenuView();
        }

        public override void OnLeftMenuDestroyView()
        {
            if (mLeftMenuView != null)
            {
                mLeftMenuView.Uninitialize();
                mLeftMenuView = null;
            }
        }

        private void ShowFilterDialog()
        {
            // Offers every CategoryTypeFilter value in enum order, with the current filter
            // preselected.
            List<CategoryTypeFilter> listType = Enum.GetValues(typeof(CategoryTypeFilter)).Cast<CategoryTypeFilter>().ToList();

            FilterSelectionDialog dialog = FilterSelectionDialog.NewInstance(CategoryTypeFilter, listType, ActivityLogMngtStrings.ActivityCategoryTypeFilter_Title, null, MOB.Core.Resources.Strings.App_Cancel);
            // Sets this fragment as the dialog's target, with request code 0.
            dialog.SetTargetFragment(this, 0);
            dialog.Show(FragmentManager, "ActivityCategoryType");
        }

        public void FilterSelectionDialogPositiveClick(FilterSelectionDialog dialog)
        {
            // The value goes through the setter, so choosing the filter that is already active
            // changes nothing.
            CategoryTypeFilter = dialog.SelectedCategory;
        }

        public void FilterSelectionDialogNegativeClick(FilterSelectionDialog dialog)
        {
            // Do nothing!
        }

        /// <summary>
        /// Implemented by the hosting activity to open a selected record.
        /// </summary>
        internal interface IActivityLogOverviewListener
        {
            void ActivityLogSelected(string resourceId, string relatedId, string activityId);
        }
    }
}
