/*
 * Lists the dead-bird daily-input records for one production and batch day, and leaves the choice
 * of controller, adapter and edit activity to each subclass. OnCreate fetches the controller and
 * restores state from the saved bundle or from the arguments built by CreateArgument. OnCreateView
 * builds the RecyclerView around the adapter, OnResume subscribes to row clicks and loads records
 * through the controller, and OnPause cancels pending requests and unsubscribes. Data and
 * IsLoading push their changes to the views on the UI thread, but only while the fragment is
 * resumed. A tapped row opens the edit activity with the record's Id, the batch day and the
 * serialized production data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data;
using Android.Support.V7.Widget;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MOB.Common.Data;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait;
using Android.Content;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Edit;
using MILEZO.MOB.Core.Resources;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Record
{
    internal abstract class BaseDeadBirdRecordFragment : ActionBarFragment
    {
        #region Attributes

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private TextView mNoDataTextView;

        /// <summary>
        /// Scroll offsets kept across recreation; they stay -1 until a RecyclerView has reported
        /// its offsets.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private int mBatchDay;

        /// <summary>
        /// Travels as a serialized string in both the arguments and the saved state, and is passed
        /// on to the controller and the edit screen.
        /// </summary>
        protected ProductionData mProdData;

        private BaseDeadBirdRecordAdapter mAdapter;
        private IDailyInputListController mController;

        #endregion

        #region Properties

        public abstract IDailyInputListController GetController();

        public abstract BaseDeadBirdRecordAdapter GetAdapter();

        public abstract Android.Content.Intent GetEditRecordIntent();

        public override string ActionBarTitle
        {
            get
            {
                // The title stays empty until OnCreate has fetched the controller.
                if (mController == null)
                    return string.Empty;

                return mController.GetTitle(mBatchDay);
            }
        }

        private bool mIsLoading;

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
                    UpdateUiLoading();
                }
            }
        }

        private List<DailyInputRecordData> mData;

        public List<DailyInputRecordData> Data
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

        #endregion

        #region Methods

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Updates made before resume are skipped; OnResume calls this again so the
                // progress bar catches up.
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
                        // The adapter receives the same list instance as Data, so click positions
                        // index the records that are shown.
                        mAdapter.Datas = mData;
                    }
                    // The no-data text shows for a null or empty list.
                    mNoDataTextView.Visibility = (mData != null && mData.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
                }
            });
        }

        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            var argument = new Bundle();
            // Keys come from nameof on the fields, so CreateArgument, OnCreate and
            // OnSaveInstanceState must use the same names; renaming a field changes the key.
            argument.PutString(nameof(mProdData), prodData.Serialize());
            argument.PutInt(nameof(mBatchDay), batchDay);
            return argument;
        }

        #endregion

        #region Overrides

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mRecyclerView != null)
            {
                // Offsets are captured only while a view exists; otherwise the last known values
                // are saved.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
            outState.PutInt(nameof(mBatchDay), mBatchDay);
            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutString(nameof(mProdData), mProdData.Serialize());
            outState.PutString(nameof(Data), Data.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Fetched on every creation; ActionBarTitle, OnResume and OnPause rely on it.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
                mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));
                IsLoading = savedInstanceState.GetBoolean(nameof(IsLoading));
                // Data is set before the view exists, so UpdateUiData leaves the views alone until
                // the fragment resumes.
                Data = savedInstanceState.GetString(nameof(Data)).Deserialize<List<DailyInputRecordData>>();
                mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
            }
            else
            {
                mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();
                // A fresh instance starts with an empty list, which GetAdapter hands to the
                // adapter in OnCreateView.
                Data = new List<DailyInputRecordData>();
                mBatchDay = Arguments.GetInt(nameof(mBatchDay));
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_records_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_records_recyclerview);
            mNoDataTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_nodata);
            mNoDataTextView.Text = Strings.No_Data_Available;

            mAdapter = GetAdapter();
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Restored scroll offsets are applied to the children right after the adapter and
            // layout manager are attached.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Subscribing here pairs with the unsubscribe in OnPause, so taps are handled only
            // while the fragment is resumed.
            mAdapter.ItemRowClicked += HandleOnRowClicked;
            IsLoading = true;
            // The await returns control to the caller, and the rest runs when the controller's
            // result arrives.
            var eInfo = await mController.GetListData(mProdData, mBatchDay);
            HandleGetData(eInfo);
            IsLoading = false;
            // Both setters refresh only on a change, so these calls update the no-data text and
            // progress bar even when the list instance or flag stayed the same, as after an error.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Pending controller requests are cancelled when the screen leaves the foreground.
            mController.CancelAllRequests();
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        private void HandleOnRowClicked(int position)
        {
            // RecyclerView.NoPosition arrives when a row is tapped while its position is unknown,
            // and it is not a valid index into Data.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            string recordId = Data[position].DailyInputID;
            var intent = GetEditRecordIntent();
            // The edit activity receives the record Id, the batch day and the serialized
            // production data under the keys it defines.
            intent.PutExtra(BaseDeadBirdEditActivity.BUNDLE_ID, recordId);
            intent.PutExtra(BaseDeadBirdEditActivity.BUNDLE_BATCH_DAY, mBatchDay);
            intent.PutExtra(BaseDeadBirdEditActivity.BUNDLE_PRODUCTION_DATA, mProdData.Serialize());
            Context.StartActivity(intent);
        }

        private void HandleGetData(MilezoEventArgs<List<DailyInputRecordData>> e)
        {
            switch (e.State)
            {
                // Success replaces the list. An error shows an alert with its message and keeps
                // the current records, and any other state changes nothing.
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        #endregion
    }
}
