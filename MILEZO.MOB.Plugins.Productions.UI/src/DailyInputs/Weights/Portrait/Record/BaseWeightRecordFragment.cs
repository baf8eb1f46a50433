/*
 * Shows the weight records of one production batch day and leaves the controller, adapter and edit
 * screen to subclasses. OnCreate gets the controller and restores the batch day, production data
 * and records, either from saved state or from the arguments built by CreateArgument. OnCreateView
 * builds the adapter from the current Data. OnResume subscribes to row taps, loads the list
 * through the controller and pushes it to the adapter. OnPause cancels pending requests and
 * unsubscribes. View updates run on the UI thread and only while the fragment is resumed.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MOB.Common.Data;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Record
{
    internal abstract class BaseWeightRecordFragment : ActionBarFragment
    {
        #region Attributes

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private TextView mNoDataTextView;
        private int mBatchDay;

        protected ProductionData mProdData;

        /// <summary>
        /// Holds -1 until a saved or computed offset is stored; OnCreateView applies it to the
        /// list's children.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private BaseWeightRecordAdapter mAdapter;

        private IDailyInputListController mController;

        private bool mIsLoading = false;

        private List<DailyInputRecordData> mData;

        #endregion Attributes

        #region Methods

        public abstract IDailyInputListController GetController();

        public abstract BaseWeightRecordAdapter GetAdapter();

        public abstract Intent GetEditRecordIntent();

        #endregion Methods

        #region Properties

        public override string ActionBarTitle
        {
            get
            {
                // Empty until OnCreate has obtained the controller; after that the controller
                // builds the title from the batch day.
                if (mController == null)
                    return string.Empty;
                return mController.GetTitle(mBatchDay);
            }
        }

        public bool IsLoading
        {
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
            get
            {
                return mIsLoading;
            }
        }

        public List<DailyInputRecordData> Data
        {
            set
            {
                // Only references are compared, so handing back the same list instance refreshes
                // nothing.
                if (this.mData != value)
                {
                    this.mData = value;
                    this.UpdateUiData();
                }
            }
            get
            {
                return mData;
            }
        }

        #endregion Properties

        #region UI-Thread-Safe Update Method

        private void UpdateUiLoading()
        {
            base.RunOnUiThread(() =>
            {
                // Updates made before resume are skipped, for example while OnCreate restores
                // state before any view exists. OnResume reapplies both states once loading ends.
                if (IsResumed == true)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            base.RunOnUiThread(() =>
            {
                if (IsResumed == true)
                {
                    if(mAdapter != null)
                    {
                        this.mAdapter.Datas = this.mData;
                    }

                    // Null and empty data both show the no-data label.
                    this.mNoDataTextView.Visibility = mData == null || mData.Count <= 0 ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        #endregion UI-Thread-Safe Update Method

        #region Overrides

        /// <summary>
        /// These keys must match the ones OnCreate reads from Arguments on a fresh start; the
        /// production data travels as a serialized string.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            Bundle bundle = new Bundle();
            bundle.PutString("mProdData", prodData.Serialize());
            bundle.PutInt("mBatchDay", batchDay);

            return bundle;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read from the live list only when a view exists; otherwise the last
            // stored values, or -1, are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutInt("mBatchDay", mBatchDay);

            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("mProdData", mProdData.Serialize());

            outState.PutString("Data", this.Data.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mBatchDay = savedInstanceState.GetInt("mBatchDay");

                IsLoading = savedInstanceState.GetBoolean("IsLoading");

                // Restored here only as a field value, since UpdateUiData does nothing before
                // resume; OnCreateView then hands this list to the adapter.
                this.Data = savedInstanceState.GetString("Data").Deserialize<List<DailyInputRecordData>>();

                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
            }
            else
            {
                mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();

                this.Data = new List<DailyInputRecordData>();
                mBatchDay = Arguments.GetInt("mBatchDay");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null, false);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_records_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_records_recyclerview);
            mNoDataTextView = view.FindViewById<TextView>(Resource.Id.production_dailyinput_records_nodata);
            mNoDataTextView.Text = Strings.No_Data_Available;

            // Called after OnCreate has set Data, so the subclass adapter starts with the restored
            // or empty list.
            mAdapter = GetAdapter();
            mRecyclerView.SetAdapter(mAdapter);

            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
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

            // Paired with the removal in OnPause, so the handler is not attached twice across
            // pause and resume.
            mAdapter.ItemRowClicked += HandleOnRowClicked;

            IsLoading = true;

            // OnPause cancels requests while this awaits; a Cancelled result then leaves Data
            // unchanged.
            var e = await mController.GetListData(this.mProdData, mBatchDay);

            HandleGetData(e);

            IsLoading = false;

            // Called explicitly because the Data setter refreshes nothing when the same list comes
            // back or when the load failed or was cancelled.
            this.UpdateUiData();
            this.UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            mController.CancelAllRequests();
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        private void HandleOnRowClicked(int position)
        {
            // Guards against a tap on a row being removed, which would otherwise index Data with
            // -1.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            var recordID = Data[position].DailyInputID;

            Intent i = this.GetEditRecordIntent();
            i.PutExtra(BaseWeightEditActivity.BUNDLE_ID, recordID);
            i.PutExtra(BaseWeightEditActivity.BUNDLE_BATCH_DAY, mBatchDay);

            i.PutExtra(BaseWeightEditActivity.BUNDLE_PRODUCTION_DATA, this.mProdData.Serialize());

            this.Context.StartActivity(i);
        }

        /// <summary>
        /// Only success replaces Data; an error shows an alert with its message and keeps the
        /// previous list.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<List<DailyInputRecordData>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;
                case ResultState.Cancelled:
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MOB.Core.Resources.Strings.App_OK);
                    break;
                default:
                    break;
            }
        }

        #endregion Overrides
    }
}
