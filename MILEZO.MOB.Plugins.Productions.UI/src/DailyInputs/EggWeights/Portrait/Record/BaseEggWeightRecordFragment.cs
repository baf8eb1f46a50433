/*
 * Shows the egg weight records for one batch day as a list and loads them through a controller
 * that each subclass supplies, together with the adapter and the intent for the edit screen.
 * Production data and batch day come from the arguments built by CreateArgument. After recreation
 * they come from saved state instead, which also keeps the loaded list, the loading flag and the
 * scroll offsets. Each OnResume subscribes to row taps, shows the progress bar, awaits the
 * controller's list and applies it, and OnPause cancels pending requests and unsubscribes. Tapping
 * a row opens the edit activity with the record id, batch day and serialized production data.
 */
namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Record
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using MILEZO.MOB.Core.Resources;
    using MILEZO.MOB.Data.Productions;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
    using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
    using MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit;
    using MILEZO.MOB.UI;
    using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
    using MILEZO.MOB.UI.Widget;
    using Resource = MILEZO.MOB.Plugins.Productions.UI.Resource;

    internal abstract class BaseEggWeightRecordFragment : ActionBarFragment
    {
        #region Instance Variable
        /// <summary>
        /// Both start at -1 until an offset is known; OnSaveInstanceState refreshes them from the
        /// RecyclerView when one exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        // Required
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private MILEZO.MOB.UI.Widget.TextView mNoDataTextView;

        private int mBatchDay;
        protected ProductionData mProdData;

        // Misc
        private BaseEggWeightRecordAdapter mAdapter;
        private IDailyInputListController mController;
        private bool mIsLoading;
        private List<DailyInputRecordData> mData;
        #endregion

        #region Properties
        /// <summary>
        /// The title is empty until OnCreate has fetched the controller; after that the controller
        /// builds it from the batch day.
        /// </summary>
        public override string ActionBarTitle
        {
            get
            {
                if (this.mController == null)
                {
                    return string.Empty;
                }

                return this.mController.GetTitle(this.mBatchDay);
            }
        }
        #endregion

        public abstract IDailyInputListController GetController();

        /// <summary>
        /// Setting a new value refreshes the progress bar; setting the same value does nothing.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return this.mIsLoading;
            }
            set
            {
                if (this.mIsLoading != value)
                {
                    this.mIsLoading = value;
                    this.UpdateUiLoading();
                }
            }
        }

        public List<DailyInputRecordData> Data
        {
            get
            {
                return this.mData;
            }
            set
            {
                // The comparison is by reference, so only a different list instance triggers
                // UpdateUiData.
                if (this.mData != value)
                {
                    this.mData = value;
                    this.UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // The work is posted to the UI thread so this method can be called from any thread,
            // and the change is skipped while the fragment is not resumed.
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    this.mProgressBar.Visibility = this.IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // Because this check skips the views when the fragment is not resumed, values set
                // during OnCreate reach the views only when OnResume calls UpdateUiData again.
                if (this.IsResumed)
                {
                    if (this.mAdapter != null)
                    {
                        this.mAdapter.Datas = this.mData;
                    }
                    // The no-data text shows when the list is null or has no items.
                    this.mNoDataTextView.Visibility = (this.mData != null && this.mData.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
                }
            });
        }

        /// <summary>
        /// These keys must match the ones read from Arguments in OnCreate, and they are the same
        /// keys used for saved state.
        /// </summary>
        public static Bundle CreateArgument(ProductionData prodData, int batchDay)
        {
            Bundle bundle = new Bundle();
            bundle.PutString("mProdData", prodData.Serialize());
            bundle.PutInt("mBatchDay", batchDay);

            return bundle;
        }

        #region Life Cycle
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The offsets are read only while the view exists; otherwise the last known values are
            // saved.
            if (this.mRecyclerView != null)
            {
                this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
                this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", this.mScrollX);
            outState.PutInt("mScrollY", this.mScrollY);

            outState.PutInt("mBatchDay", this.mBatchDay);
            outState.PutBoolean("IsLoading", this.IsLoading);
            outState.PutString("mProdData", this.mProdData.Serialize());
            outState.PutString("Data", this.Data.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller is fetched first so that ActionBarTitle and OnResume can use it.
            this.mController = this.GetController();
            if (savedInstanceState != null)
            {
                this.mScrollX = savedInstanceState.GetInt("mScrollX");
                this.mScrollY = savedInstanceState.GetInt("mScrollY");
                this.mBatchDay = savedInstanceState.GetInt("mBatchDay");
                // Restoring through the properties calls the UI update methods, which change
                // nothing here because the fragment is not yet resumed.
                this.IsLoading = savedInstanceState.GetBoolean("IsLoading");
                this.Data = savedInstanceState.GetString("Data").Deserialize<List<DailyInputRecordData>>();
                this.mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
            }
            else
            {
                this.mProdData = this.Arguments.GetString("mProdData").Deserialize<ProductionData>();

                // A fresh fragment starts with an empty list, and the real records are loaded in
                // OnResume.
                this.Data = new List<DailyInputRecordData>();
                this.mBatchDay = this.Arguments.GetInt("mBatchDay");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput_records, null);
            this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_records_progressbar);
            this.mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_records_recyclerview);
            this.mNoDataTextView = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.production_dailyinput_records_nodata);
            this.mNoDataTextView.Text = Strings.No_Data_Available;

            // The subclass builds the adapter, and the one shown passes the current Data, so after
            // recreation it starts with the restored records.
            this.mAdapter = this.GetAdapter();
            this.mRecyclerView.SetAdapter(this.mAdapter);

            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            this.mRecyclerView.OffsetChildrenHorizontal(this.mScrollX);
            this.mRecyclerView.OffsetChildrenVertical(this.mScrollY);
            this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Subscribing here and unsubscribing in OnPause keeps one handler attached while the
            // fragment is in the foreground.
            this.mAdapter.ItemRowClicked += HandleOnRowClicked;

            this.IsLoading = true;
            // The list is fetched on every resume, including a return from the edit activity.
            MilezoEventArgs<List<DailyInputRecordData>> ret = await this.mController.GetListData(this.mProdData, this.mBatchDay);
            this.HandleGetData(ret);
            this.IsLoading = false;

            // These calls refresh the list and the progress bar even when HandleGetData left Data
            // unchanged, as on Error or NotFound, where the Data setter does not fire.
            this.UpdateUiData();
            this.UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Asks the controller to cancel pending requests before the row handler is detached.
            this.mController.CancelAllRequests();
            this.mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }
        #endregion

        #region Handle Events
        private void HandleOnRowClicked(int position)
        {
            // A tap whose holder no longer maps to a row reports NoPosition and is ignored.
            if (position == RecyclerView.NoPosition)
            {
                return;
            }
            string id = this.Data[position].DailyInputID;

            Intent intent = GetEditRecordIntent();
            intent.PutExtra(BaseEggWeightEditActivity.BUNDLE_ID, id);
            intent.PutExtra(BaseEggWeightEditActivity.BUNDLE_BATCH_DAY, this.mBatchDay);
            intent.PutExtra(BaseEggWeightEditActivity.BUNDLE_PRODUCTION_DATA, this.mProdData.Serialize());
            this.Context.StartActivity(intent);
        }

        private void HandleGetData(MilezoEventArgs<List<DailyInputRecordData>> e)
        {
            switch (e.State)
            {
                // On Success the list is replaced. On Error an alert shows the error message and
                // the current list stays, and on NotFound the list also stays as it is.
                case global::MOB.Common.Data.ResultState.Success:
                    this.Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
                case global::MOB.Common.Data.ResultState.NotFound:
                    break;
            }
        }
        #endregion

        public abstract BaseEggWeightRecordAdapter GetAdapter();
        public abstract Intent GetEditRecordIntent();
    }
}
