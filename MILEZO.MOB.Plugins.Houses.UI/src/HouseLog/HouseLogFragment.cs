/*
 * Shows the house log as a sectioned list. Each time the fragment resumes, it asks
 * HouseLogController for the records, shows a progress bar while waiting, and hands the result to
 * HouseLogAdapter, with a no-data label when the list is empty. Setting IsLoading or Data to a new
 * value pushes the change to the views on the UI thread, but only while the fragment is resumed.
 * Tapping a record row opens the edit activity for its activity type and passes the record's house
 * log id. The scroll offsets, loading flag and serialized data are kept in the saved instance
 * state.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Content.PM;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MOB.Common.Data;
using MILEZO.MOB.Core.ResourcesData.HouseLogs;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.MOB.Plugins.Houses.Core.HouseLogs;
using MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings;
using MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections;
using MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls;
using MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Houses.UI.HouseLog
{
    class HouseLogFragment : ActionBarFragment
    {
        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;
        TextView mNoDataTextView;
        HouseLogController mController;
        HouseLogAdapter mAdapter;
        /// <summary>
        /// -1 means no offset has been saved yet.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        public override string ActionBarTitle => HousesStrings.HouseLog_Title;

        bool mIsLoading;
        /// <summary>
        /// Assigning the value it already holds does nothing, so no UI update is posted.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        List<HouseLogRecordData> mData;
        public List<HouseLogRecordData> Data
        {
            get { return mData; }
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
        /// Skipped while the fragment is not resumed; OnResume calls both update methods again at
        /// its end to catch up on anything skipped earlier.
        /// </summary>
        private void UpdateUiIsLoading()
        {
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
                        mAdapter.Datas = mData;
                    }
                    // The no-data label shows when Data is null or empty.
                    mNoDataTextView.Visibility = ((mData != null) && (mData.Count > 0)) ? ViewStates.Gone : ViewStates.Visible;
                }
            });
        }

        #region Instantiation
        /// <summary>
        /// Starts with an empty arguments bundle; the fragment reads nothing from it.
        /// </summary>
        public static HouseLogFragment NewInstance()
        {
            var h = new HouseLogFragment { Arguments = new Bundle() };
            return h;
        }

        /// <summary>
        /// Saves the instance state.
        /// </summary>
        /// <param name="outState">Out state.</param>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // When the RecyclerView does not exist, the offsets kept from the last save or restore
            // are written again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutBoolean("IsLoading", mIsLoading);
            // Data is stored as a serialized string and read back with Deserialize in OnCreate.
            outState.PutString(nameof(Data), Data.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<HouseLogController>();
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = savedInstanceState.GetString(nameof(Data)).Deserialize<List<HouseLogRecordData>>();
            }
            else
            {
                // A fresh start begins with an empty list; OnResume then loads the real records.
                Data = new List<HouseLogRecordData>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_houselog, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.houselog_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.houselog_progressbar);
            mNoDataTextView = view.FindViewById<TextView>(Resource.Id.houselog_NoData);
            mNoDataTextView.Text = MILEZO.MOB.Core.Resources.Strings.No_Data_Available;

            // The adapter is built from whatever Data holds now; later assignments to Data reach
            // it through UpdateUiData.
            mAdapter = new HouseLogAdapter(mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Shifts the child views by the saved offsets; with no saved state both values are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new DividerItemHeaderNoDecoration(Activity, DividerItemHeaderNoDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// async void: the load completes after OnResume has returned. The click handler is
        /// attached on every resume and detached in OnPause, so it stays registered only once.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mAdapter.ItemRowClicked += HandleOnRowClicked;

            // Load data 
            IsLoading = true;
            var result = await mController.GetData();
            HandleGetData(result);
            IsLoading = false;

            // Called explicitly because the setters update the views only on a change. If
            // IsLoading was restored as true, or Data kept its instance after a cancelled load,
            // the earlier updates skipped before resume would otherwise never be redone.
            UpdateUiIsLoading();
            UpdateUiData();
        }

        public override void OnPause() 
        {
            base.OnPause();

            // Cancel background requests.
            mController.CancelAllRequests();
            // Detaching here pairs with the subscription in OnResume.
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        /// <summary>
        /// The indices come from the adapter's FindIndexPath over the same list held in Data;
        /// activity types without a case do nothing.
        /// </summary>
        private void HandleOnRowClicked(int sectionIndex, int rowIndex)
        {
            HouseLogRecord row = Data[sectionIndex].HouseLogRecords[rowIndex];
            string houseLogId = row.HouseLogId;
            switch (row.ActivityType)
            {
                case Shared.Plugins.Main.Location.ActivityType.Cleaning:
                    Intent cleaningEditActivity = new Intent(Context, typeof(CleaningEditActivity));
                    cleaningEditActivity.PutExtra(CleaningEditActivity.BUNDLE_HOUSELOG_ID, houseLogId);
                    Context.StartActivity(cleaningEditActivity);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.CleaningDrinkingSystem:
                    Intent cleaningDrinkingSystemEditActivity = new Intent(Context, typeof(CleaningDrinkingSystemEditActivity));
                    cleaningDrinkingSystemEditActivity.PutExtra(CleaningDrinkingSystemEditActivity.BUNDLE_HOUSELOG_ID, houseLogId);
                    Context.StartActivity(cleaningDrinkingSystemEditActivity);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.Disinfection:
                    Intent disinfectionEditActivity = new Intent(Context, typeof(DisinfectionEditActivity));
                    disinfectionEditActivity.PutExtra(DisinfectionEditActivity.BUNDLE_HOUSELOG_ID, houseLogId);
                    Context.StartActivity(disinfectionEditActivity);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.PestControl:
                    Intent pestControlEditActivity = new Intent(Context, typeof(PestControlEditActivity));
                    pestControlEditActivity.PutExtra(PestControlEditActivity.BUNDLE_HOUSELOG_ID, houseLogId);
                    Context.StartActivity(pestControlEditActivity);
                    break;
                case Shared.Plugins.Main.Location.ActivityType.EmergencyPowerSupplyTest:
                    Intent emergencyPowerSupplyTestEditActivity = new Intent(Context, typeof(EmergencyPowerSupplyTestEditActivity));
                    emergencyPowerSupplyTestEditActivity.PutExtra(EmergencyPowerSupplyTestEditActivity.BUNDLE_HOUSELOG_ID, houseLogId);
                    Context.StartActivity(emergencyPowerSupplyTestEditActivity);
                    break;
                default:
                    break;
            }
        }

        private void HandleGetData(MilezoEventArgs<List<HouseLogRecordData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Replacing Data refreshes the adapter and the no-data label through the
                    // setter.
                    Data = e.Data;
                    break;
                // A cancelled load leaves the current data and views as they were.
                case ResultState.Cancelled:
                    break;
                case ResultState.Error:
                    // The error's message is shown in an alert with a single OK button.
                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
                default:
                    break;
            }
        }
        #endregion

    }
}
