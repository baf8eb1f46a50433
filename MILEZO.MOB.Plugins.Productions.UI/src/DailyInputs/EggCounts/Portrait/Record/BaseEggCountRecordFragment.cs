/*
 * Lists the daily-input records of one production and batch day and opens the edit screen for a
 * tapped record. The subclass supplies the list controller, the adapter and the edit intent. The
 * controller loads the list on every resume, and the result goes into Data, whose setter pushes it
 * into the adapter and toggles the no-data text. Production data, batch day, the loaded list, the
 * loading flag and scroll offsets are saved as ints, a boolean and serialized strings, and read
 * back in OnCreate.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Record
{
    internal abstract class BaseEggCountRecordFragment : ActionBarFragment
    {
        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        MILEZO.MOB.UI.Widget.TextView mNoDataTextView;
        /// <summary>
        /// Stays -1 until OnSaveInstanceState records real offsets from the RecyclerView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private int mBatchDay;

        protected ProductionData mProdData;
        BaseEggCountRecordAdapter mAdapter;

        IDailyInputListController mController;

        /// <summary>
        /// Called once in OnCreate, while GetAdapter is called on every OnCreateView and
        /// GetEditRecordIntent on every row tap.
        /// </summary>
        public abstract IDailyInputListController GetController();

        public abstract BaseEggCountRecordAdapter GetAdapter();

        public abstract Intent GetEditRecordIntent();

        public override string ActionBarTitle
        {
            get
            {
                // Before OnCreate assigns the controller, the title is empty.
                if (mController == null)
                {
                    return String.Empty;
                }

                return mController.GetTitle(mBatchDay);
            }
        }

        bool mIsLoading;
        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }

            set
            {
                // Only a change of value reaches UpdateUiLoading.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        List<DailyInputRecordData> mData;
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

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // While the fragment is not resumed nothing changes. OnResume calls both updaters
                // again after loading, so the views catch up with values set earlier, such as
                // during state restore in OnCreate.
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
                        // The adapter's setter refreshes only if mData is a different list
                        // instance.
                        mAdapter.Datas = mData;
                    }

                    // The no-data text shows for a null or empty list.
                    mNoDataTextView.Visibility = mData != null && mData.Count > 0 ?
                                ViewStates.Gone : ViewStates.Visible;
                }
            });
        }

        /// <summary>
        /// These literal keys equal nameof(mProdData) and nameof(mBatchDay), which OnCreate uses to
        /// read Arguments, so renaming either field changes the key on only one side.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, Int32 batchDay)
        {
            Bundle args = new Bundle();
            args.PutString("mProdData", prodData.Serialize());
            args.PutInt("mBatchDay", batchDay);
            return args;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a view, the previously stored offsets are saved again.
            if (mRecyclerView != null)
            {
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

            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));
                mBatchDay = savedInstanceState.GetInt(nameof(mBatchDay));

                IsLoading = savedInstanceState.GetBoolean(nameof(IsLoading));

                // The Data setter's UI update is skipped here because the fragment is not resumed
                // yet.
                Data = savedInstanceState.GetString(nameof(Data)).Deserialize<List<MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DailyInputRecordData>>();
                mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
            }
            else
            {
                mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();
                // Starts empty, and the real list arrives from the controller in OnResume.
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
            View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_records_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_records_recyclerview);
            mNoDataTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_nodata);
            mNoDataTextView.Text = Strings.No_Data_Available;

            // Called after OnCreate has set Data, so a subclass can hand the current list to its
            // adapter.
            mAdapter = GetAdapter();

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(
                this.Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Subscribed here and removed in OnPause, so each resume adds exactly one handler.
            mAdapter.ItemRowClicked += HandleOnRowClicked;

            IsLoading = true;
            // While this awaits, OnPause may cancel the request, and a Cancelled result leaves
            // Data unchanged.
            var result = await mController.GetListData(mProdData, mBatchDay);

            HandleGetData(result);

            IsLoading = false;
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            mController.CancelAllRequests();
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        void HandleOnRowClicked(Int32 position)
        {
            // A tap on a holder that is no longer bound reports NoPosition and is ignored.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            // The position indexes Data, the list last handed to the adapter.
            var id = Data[position].DailyInputID;
            var editIntent = GetEditRecordIntent();
            // The extras use the edit activity's keys, and production data travels as a serialized
            // string, which the activity deserializes.
            editIntent.PutExtra(Edit.BaseEggCountEditActivity.BUNDLE_ID, id);
            editIntent.PutExtra(Edit.BaseEggCountEditActivity.BUNDLE_BATCH_DAY, mBatchDay);
            editIntent.PutExtra(Edit.BaseEggCountEditActivity.BUNDLE_PRODUCTION_DATA, mProdData.Serialize());
            Context.StartActivity(editIntent);
        }

        void HandleGetData(MilezoEventArgs<List<DailyInputRecordData>> e)
        {
            // An Ok result replaces the list and Cancelled keeps it. An Error shows an alert with
            // the error message, and the list stays as it was.
            switch (e.State)
            {
                case ResultState.Ok:
                    Data = e.Data;
                    break;
                case ResultState.Cancelled:
                    // Do nothing.
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(
                    Strings.App_Error_Title,
                    e.ErrData.Message,
                    Strings.App_OK,
                    null);
                    break;
            }
        }
    }
}
