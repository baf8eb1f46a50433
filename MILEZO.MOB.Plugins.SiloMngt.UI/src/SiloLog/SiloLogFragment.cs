/*
 * Shows a list of silo log records grouped into sections, loaded from SiloLogController each time
 * the fragment resumes. IsLoading and Data setters push changes to the views through
 * RunOnUiThread, but only while the fragment is resumed. OnResume therefore refreshes both views
 * explicitly after loading. Scroll offsets, loading flag and data are saved into the
 * instance-state bundle and restored in OnCreate. Tapping a row opens the edit activity matching
 * the record's activity type.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Support.V7.Widget;

using SimpleInjector;

using MOB.Common.Data;

using MILEZO.MOB.Core;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;

using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs.Controllers;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Cleaning;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance;
using MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.SiloLog
{
    /// <summary>
    /// Resume and pause form a pair: OnResume subscribes the row-click handler and loads data, and
    /// OnPause cancels pending requests and unsubscribes, so the handler is attached once per
    /// resumed period.
    /// </summary>
    class SiloLogFragment : ActionBarFragment
    {
        private RecyclerView mRecyclerView = null;
        private MILEZOProgressBar mProgressBar = null;
        private MILEZO.MOB.UI.Widget.TextView mNoDataTextView = null;

        // to restore
        private int mScrollX = -1;
        /// <summary>
        /// Both offsets stay -1 until OnSaveInstanceState measures the list or OnCreate restores
        /// saved values.
        /// </summary>
        private int mScrollY = -1;

        private SiloLogController mController;

        private SiloLogAdapter mAdapter;

        private bool mIsLoading = false;
        /// <summary>
        /// The setter refreshes the progress bar only when the value actually changes; setting the
        /// same value again does nothing.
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
                    UpdateUiIsLoading();
                }
            }
        }

        private List<SiloLogRecordData> mData;
        /// <summary>
        /// Compared by reference, so assigning the same list instance after changing its contents
        /// does not refresh the views.
        /// </summary>
        public List<SiloLogRecordData> Data
        {
            get
            {
                return mData;
            }
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Skipped when not resumed; in OnCreate, before the views exist, this check keeps it from
        /// touching the progress bar.
        /// </summary>
        private void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (IsLoading) mProgressBar.Visibility = ViewStates.Visible;
                    else mProgressBar.Visibility = ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// Hands the list to the adapter and shows the no-data text when the list is null or empty,
        /// for example when a load succeeds with zero sections.
        /// </summary>
        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                    if (mData != null && mData.Count > 0) mNoDataTextView.Visibility = ViewStates.Gone;
                    else mNoDataTextView.Visibility = ViewStates.Visible;
                }
            });
        }

        public static SiloLogFragment NewInstance()
        {
            var fragment = new SiloLogFragment();
            var bundle = new Bundle();
            fragment.Arguments = bundle;
            return fragment;
        }

        /// <summary>
        /// Measures the current scroll offsets just before saving; the data list is serialized to a
        /// string so it can be restored without reloading.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBarTitle = SiloMngtStrings.SiloLog_Title;
            
            mController = AppState.Instance.Container.GetInstance<SiloLogController>();

            // Restoring through the properties triggers their UI updates, which are skipped here
            // because the fragment is not resumed yet.
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = savedInstanceState.GetString("Data").Deserialize<List<SiloLogRecordData>>();
            }
            else
            {
                // A fresh start uses an empty list so the adapter and the state-saving
                // serialization never begin with null data.
                Data = new List<SiloLogRecordData>();
            }
        }

        public override void OnDestroy()
        {
           base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_silolog, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.SiloLog_RecyclerView);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.SiloLog_ProgressBar);
            mNoDataTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.SiloLog_NoData);
            // Set message message
            mNoDataTextView.Text = MILEZO.MOB.Core.Resources.Strings.No_Data_Available;

            // The adapter receives the current list at construction; later replacements reach it
            // through UpdateUiData.
            mAdapter = new SiloLogAdapter(mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, RecyclerView.Vertical, false));

            // Reapplies the saved offsets to the laid-out children; with no saved state these are
            // the initial -1 values.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            // Add divider
            mRecyclerView.AddItemDecoration(new DividerItemHeaderNoDecoration(
                this.Activity,
                DividerItemHeaderNoDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            // Need to call when RotationHandling Config Changes is xamarin.android
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// async void override: the view shows loading while the controller fetches, and
        /// HandleGetData replaces Data on success.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            mAdapter.ItemRowClicked += HandleOnRowClicked;

            IsLoading = true;
            var getResult = await mController.GetData();
            HandleGetData(getResult);
            IsLoading = false;

            // Called explicitly because the setters skip updates when the value has not changed,
            // and updates made before resuming were dropped.
            UpdateUiIsLoading();
            UpdateUiData();
        }

        /// <summary>
        /// Cancelling pending requests here stops a load started in OnResume from continuing after
        /// the fragment is paused.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            mController.CancelAllRequests();
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        /// <summary>
        /// Indices address the grouped data: section first, then row within that section. For
        /// example, section 1, row 0 is the first record of the second group.
        /// </summary>
        private void HandleOnRowClicked(int sectionIndex, int rowIndex)
        {
            var logdata = Data[sectionIndex].SiloLogRecords[rowIndex];
            var id = logdata.SiloLogId;

            switch (logdata.ActivityType)
            {
                case Shared.Plugins.Main.Silo.ActivityType.FeedDelivery:
                    Intent feedDeliveryIntent = new Intent(Context, typeof(MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery.FeedDeliveryEditActivity));
                    feedDeliveryIntent.PutExtra(FeedDeliveryEditActivity.BUNDLE_ID, id);
                    Context.StartActivity(feedDeliveryIntent);
                    break;

                case Shared.Plugins.Main.Silo.ActivityType.FillLevel:
                    Intent fillLevelIntent = new Intent(Context, typeof(MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel.FillLevelEditActivity));
                    fillLevelIntent.PutExtra(FillLevelEditActivity.BUNDLE_ID, id);
                    Context.StartActivity(fillLevelIntent);
                    break;

                case Shared.Plugins.Main.Silo.ActivityType.Cleaning:
                    Intent cleaningIntent = new Intent(Context, typeof(MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Cleaning.CleaningEditActivity));
                    cleaningIntent.PutExtra(CleaningEditActivity.BUNDLE_ID, id);
                    Context.StartActivity(cleaningIntent);
                    break;

                case Shared.Plugins.Main.Silo.ActivityType.Maintenance:
                    Intent maintenanceIntent = new Intent(Context, typeof(MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Maintenance.MaintenanceEditActivity));
                    maintenanceIntent.PutExtra(MaintenanceEditActivity.BUNDLE_ID, id);
                    Context.StartActivity(maintenanceIntent);
                    break;

                case Shared.Plugins.Main.Silo.ActivityType.Disinfection:
                    Intent disinfectionIntent = new Intent(Context, typeof(MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection.DisinfectionEditActivity));
                    disinfectionIntent.PutExtra(DisinfectionEditActivity.BUNDLE_ID, id);
                    Context.StartActivity(disinfectionIntent);
                    break;

                // Unlisted activity types are ignored, so tapping such a row does nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Success replaces Data, error shows an alert with the error message, and any other state
        /// leaves the list unchanged.
        /// </summary>
        void HandleGetData(MilezoEventArgs<List<SiloLogRecordData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    {
                        CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                                           e.ErrData.Message,
                                           MILEZO.MOB.Core.Resources.Strings.App_OK,
                                           null);
                        break;
                    }
            }
        }
    }
}
