/*
 * Shows the recent orders in a list, reloads them on every resume, and opens the order summary for
 * a tapped row. It can also open the summary for one order given to NewInstance, doing so once
 * after the first load. A controller resolved in OnCreate supplies the title, loads data,
 * serializes it for saved state and cancels requests on pause. The Data and IsLoading setters
 * update the adapter, the no-data label and the progress bar only while resumed. OnResume
 * re-applies both after loading so the views match values set earlier in the lifecycle.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderHistory
{
    internal class RecentOrderFragment : ActionBarFragment
    {
        #region Members

        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private TextView mNoDataTextView;
        private RecentOrderController mController;
        private RecentOrderAdapter mAdapter;
        /// <summary>
        /// Holds the order to open automatically after the next load. It is cleared to an empty
        /// string once that order has been opened.
        /// </summary>
        private string mOrderId;
        /// <summary>
        /// A value of -1 means no offset has been recorded yet. OnSaveInstanceState replaces it,
        /// and OnCreateView applies the value held.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private bool mIsLoading;

        #endregion Members

        #region Properties

        /// <summary>
        /// Only a changed value refreshes the progress bar, so OnResume also calls
        /// UpdateUiIsLoading directly.
        /// </summary>
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        private List<OrderViewModel> mData;

        /// <summary>
        /// Only a different list reference triggers UpdateUiData. Null is kept as given, which
        /// leads the adapter to use an empty list and shows the no-data label.
        /// </summary>
        public List<OrderViewModel> Data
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

        #endregion Properties

        #region Methods

        private void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                // Before resume, for example during OnCreate, the value is only stored, and
                // OnResume shows it later.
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
                    // The adapter does not exist until OnCreateView, which passes the current
                    // mData to it directly.
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }

                    // For example, null or an empty list shows the no-data label, while a list
                    // with 2 orders hides it.
                    mNoDataTextView.Visibility = (mData == null || mData.Count == 0) ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        public static RecentOrderFragment NewInstance(string orderId)
        {
            var fragment = new RecentOrderFragment();
            Bundle arguments = new Bundle();
            // The id is stored under the same key OnSaveInstanceState uses. OnCreate reads it from
            // the arguments for a new fragment and from saved state otherwise.
            arguments.PutString("mOrderId", orderId);
            fragment.Arguments = arguments;
            return fragment;
        }

        #region Fragment lifecycle

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a created view, the offsets already held, initially -1, are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns the list into a string, which OnCreate passes back to
            // RestoreInstanceState. These keys must match the ones OnCreate reads.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            // The current value is saved, and it is empty once the summary has been opened, so a
            // restored fragment does not open it again.
            outState.PutString("mOrderId", mOrderId);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must be resolved before saved state is read, because restoring Data depends on it.
            mController = AppState.Instance.Container.GetInstance<RecentOrderController>();
            this.ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
                mOrderId = savedInstanceState.GetString("mOrderId");
            }
            else
            {
                // A new fragment starts with an empty list and takes the order id from its
                // arguments.
                Data = new List<OrderViewModel>();
                mOrderId = Arguments.GetString("mOrderId");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_recentorder, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recentorder_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.recentorder_progressbar);
            mNoDataTextView = view.FindViewById<TextView>(Resource.Id.recentorder_NoData);
            mNoDataTextView.Text = Strings.No_Data_Available;

            mAdapter = new RecentOrderAdapter(mData);
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new DividerItemHeaderNoDecoration(
                Activity, DividerItemHeaderNoDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
            // This is paired with the removal in OnPause, so only one subscription exists while
            // resumed.
            mAdapter.ItemRowClicked += HandleOnRowClicked;

            IsLoading = true;
            // Nothing below runs until GetData completes, and the progress bar stays visible
            // meanwhile.
            MilezoEventArgs<List<OrderViewModel>> data = await mController.GetData();
            this.HandleGetData(data);
            IsLoading = false;

            // Re-applies both states even when the setters saw no change. For example, a Warning
            // result leaves Data untouched, so its setter never fires.
            UpdateUiIsLoading();
            UpdateUiData();

            // Runs after the load whatever its result. For example, NewInstance("42") opens the
            // summary for order 42 on the first resume. Clearing mOrderId makes later resumes skip
            // this block.
            if (!string.IsNullOrEmpty(mOrderId))
            {
                var intent = new Android.Content.Intent(Context, typeof(Plugins.SiloMngt.UI.FeedOrders.OrderSummary.OrderSummaryActivity));
                intent.PutExtra(Plugins.SiloMngt.UI.FeedOrders.OrderSummary.OrderSummaryActivity.BUNDLE_ORDER_ID, mOrderId);
                Context.StartActivity(intent);

                mOrderId = string.Empty;
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // We are not in a retained fragment so cancel all requests when pausing.
            mController.CancelAllRequests();
            mAdapter.ItemRowClicked -= HandleOnRowClicked;
        }

        private void HandleOnRowClicked(int position)
        {
            // The adapter has already filtered out NoPosition. The order's OrderId is the only
            // extra passed to the summary activity.
            OrderViewModel model = Data[position];

            var intent = new Android.Content.Intent(Context, typeof(Plugins.SiloMngt.UI.FeedOrders.OrderSummary.OrderSummaryActivity));
            intent.PutExtra(Plugins.SiloMngt.UI.FeedOrders.OrderSummary.OrderSummaryActivity.BUNDLE_ORDER_ID, model.OrderId);
            Context.StartActivity(intent);
        }

        private void HandleGetData(MilezoEventArgs<List<OrderViewModel>> e)
        {
            // Success replaces the list. Warning and Error keep the previous list, and Error also
            // shows an alert with the error message. Any other state has no effect.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Warning:
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
            }
        }

        #endregion  Fragment lifecycle

        #endregion  Methods
     }
}
