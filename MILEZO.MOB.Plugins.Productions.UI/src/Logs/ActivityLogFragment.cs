/*
 * Shows the activity log for one location and production type as a vertical list, with a progress
 * bar while loading and a no-data label when the list is empty. NewInstance stores the location id
 * and production type in the arguments. OnCreate reads them from there, or after recreation from
 * the saved state, where OnSaveInstanceState also stored the scroll offsets, the loading flag and
 * the list as JSON. Each OnResume subscribes to row clicks and asks the controller for fresh data,
 * and OnPause cancels pending requests and unsubscribes. A row click is passed to the production
 * type's log UI helper together with the entry's resource and object ids.
 */
using Android.App;
using Android.OS;
using Android.Views;
using MILEZO.MOB.Plugins.Productions.Core.Logs;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Widget;
using MILEZO.Shared.Core.Enums;
using MOB.Common.Data;
using TextView = MILEZO.MOB.UI.Widget.TextView;

namespace MILEZO.MOB.Plugins.Productions.UI.Logs
{
    class ActivityLogFragment : ActionBarFragment
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private TextView mNoDataTextView;

        private ProductionType mProductionType;
        private string mLocationId;

        private ActivityLogController mController;
        private ActivityLogAdapter mAdapter;

        private List<ActivityLogData> mData;
        private bool mIsLoading;

        /// <summary>
        /// Scroll offsets captured in OnSaveInstanceState and applied in OnCreateView. They stay -1
        /// until a state is saved or restored.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        /// <summary>
        /// The Bundle keys are nameof of the fields, the same keys that OnCreate and
        /// OnSaveInstanceState use, so renaming a field keeps writer and reader in step. The
        /// production type is stored as an int and cast back on reading.
        /// </summary>
        internal static ActivityLogFragment NewInstance(ProductionType productionType, string locationId)
        {
            var fragment = new ActivityLogFragment();
            var args = new Bundle();
            args.PutString(nameof(mLocationId), locationId);
            args.PutInt(nameof(mProductionType), (int)productionType);
            fragment.Arguments = args;
            return fragment;
        }

        public bool IsLoading
        {
            // Only a change of value posts a UI update, so setting the same value twice does
            // nothing.
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
            get => mIsLoading;
        }

        public List<ActivityLogData> Data
        {
            get => mData;
            set
            {
                // Reference comparison: the UI refreshes only when a different list instance is
                // assigned.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiIsLoading()
        {
            // Posted to the UI thread because the setters can run after an await. The IsResumed
            // check keeps the views, which exist only after OnCreateView, from being touched
            // during OnCreate or while paused.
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
                    if (mAdapter != null)
                    {
                        // Hands the same list instance to the adapter, so the adapter and
                        // HandleOnRowClicked index the same entries.
                        mAdapter.Datas = mData;
                    }

                    // A null or empty list shows the no-data label.
                    mNoDataTextView.Visibility = (mData != null && mData.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
                }
            });
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // mRecyclerView is null if no view was created; the last known offsets are saved in
            // that case.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
            outState.PutString(nameof(mLocationId), mLocationId);
            outState.PutInt(nameof(mProductionType), (int)mProductionType);

            outState.PutBoolean(nameof(IsLoading), IsLoading);

            // The list passes through the Bundle as a JSON string and is deserialized in OnCreate.
            var dataString = ObjectToJsonExtensions.Serialize(Data);
            outState.PutString(nameof(Data), dataString);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the app's container and also supplies the action bar
            // title.
            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<ActivityLogController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));

                // At this point the setter only records the flag: the UI update it posts does
                // nothing unless the fragment is resumed.
                IsLoading = savedInstanceState.GetBoolean(nameof(IsLoading));

                mLocationId = savedInstanceState.GetString(nameof(mLocationId));
                mProductionType = (ProductionType)savedInstanceState.GetInt(nameof(mProductionType));
                var dataString = savedInstanceState.GetString(nameof(Data));
                Data = ObjectToJsonExtensions.Deserialize<List<ActivityLogData>>(dataString);
            }
            else
            {
                // A fresh instance starts with an empty list, so the adapter has a list before the
                // first load.
                Data = new List<ActivityLogData>();
                mLocationId = Arguments.GetString(nameof(mLocationId));
                mProductionType = (ProductionType)Arguments.GetInt(nameof(mProductionType));
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_activity_log, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.activity_log_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.activity_log_progressbar);
            mNoDataTextView = view.FindViewById<TextView>(Resource.Id.activity_log_nodata);
            mNoDataTextView.Text = MILEZO.MOB.Core.Resources.Strings.No_Data_Available;

            // mData was set in OnCreate, so the adapter starts with either the restored list or
            // the empty one.
            mAdapter = new ActivityLogAdapter(mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new DividerItemHeaderNoDecoration(Activity, DividerItemHeaderNoDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            HasOptionsMenu = true;

            return view;
        }

        /// <summary>
        /// IsLoading brackets the await, so the progress bar stays visible while the controller
        /// request runs.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Subscribed here and removed in OnPause, so each resume adds exactly one handler.
            // Without the removal, a click would run the handler once for every past resume.
            mAdapter.ItemRowClicked += HandleOnRowClicked;

            IsLoading = true;
            var getData = await mController.GetData(mProductionType, mLocationId);
            HandleGetData(getData);
            IsLoading = false;

            // These explicit refreshes are needed because the setters skip the UI update when the
            // value did not change, for example when a Fail result keeps the same list.
            UpdateUiIsLoading();
            UpdateUiData();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Stops outstanding controller requests when the fragment leaves the foreground.
            mController.CancelAllRequests();

            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        private void HandleOnRowClicked(int position)
        {
            // AdapterPosition is NoPosition when the row is no longer bound to an entry, for
            // example after it is removed or during a pending layout.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            var rowData = Data[position];

            // The factory's result may be null, hence the null-conditional call.
            var uiHelper = ProductionsLogUIFactory.Get(mProductionType);
            uiHelper?.HandleItemClicked(Context, rowData.ResourceId, rowData.ObjId);
        }

        /// <summary>
        /// Success replaces the list. Fail keeps the current list and shows nothing. Error keeps
        /// the list and shows an alert with the error message.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<List<ActivityLogData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Fail:
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK, null, null, null, null, null, null);
                    break;
            }
        }
    }
}
