/*
 * Shows a list of orders, reloads it each time the fragment resumes, and opens the order summary
 * screen when a row is tapped. A controller resolved from the app container in OnCreate supplies
 * the title, loads the data, turns the list into a string for saved state and back, and cancels
 * requests on pause. The Data and IsLoading setters push changes to the adapter, the no-data label
 * and the progress bar, but only while the fragment is resumed. OnResume therefore re-applies both
 * after loading, so the views catch up with values set earlier in the lifecycle.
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
    internal class OrderHistoryFragment : ActionBarFragment
    {
        #region Members

        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private TextView mNoDataTextView;
        private OrderHistoryController mController;
        private OrderHistoryAdapter mAdapter;
        /// <summary>
        /// A value of -1 means no offset has been recorded yet. OnSaveInstanceState replaces it
        /// with the list's scroll offsets, and OnCreateView applies whatever value is held.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private bool mIsLoading;

        #endregion Members

        #region Properties

        /// <summary>
        /// Only a change of value refreshes the progress bar. Assigning the same value does
        /// nothing, which is why OnResume also calls UpdateUiIsLoading directly.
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
        /// Only assigning a different list reference triggers UpdateUiData. Null is stored as
        /// given; the adapter turns it into an empty list, and the no-data label is shown.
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
                // Before the fragment is resumed, for example when OnCreate restores IsLoading,
                // the value is only stored and is shown later by OnResume.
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
                    // mAdapter is null until OnCreateView runs. OnCreateView then passes the
                    // current mData to the new adapter directly.
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }

                    // For example, null or an empty list shows the no-data label, while a list of
                    // 3 orders hides it.
                    mNoDataTextView.Visibility = (mData == null || mData.Count == 0) ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        public static OrderHistoryFragment NewInstance()
        {
            var fragment = new OrderHistoryFragment();
            // The bundle carries no values, but setting it makes Arguments non-null for a fragment
            // created this way.
            Bundle arguments = new Bundle();
            fragment.Arguments = arguments;
            return fragment;
        }

        #region Fragment lifecycle

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // If the view was never created, the offsets already held, initially -1, are saved
            // instead.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns the list into a string, and OnCreate passes that string back to
            // RestoreInstanceState. These keys must match the ones OnCreate reads.
            outState.PutString("Data", mController.SaveInstanceState(Data));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller has to exist before saved state is read, because restoring Data goes
            // through it.
            mController = AppState.Instance.Container.GetInstance<OrderHistoryController>();
            this.ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
            }
            else
            {
                // A new fragment starts with an empty list, so the adapter and label have a list
                // to show until the first load finishes.
                Data = new List<OrderViewModel>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_orderhistory, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.orderhistory_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.orderhistory_progressbar);
            mNoDataTextView = view.FindViewById<TextView>(Resource.Id.orderhistory_NoData);
            mNoDataTextView.Text = Strings.No_Data_Available;

            mAdapter = new OrderHistoryAdapter(mData);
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
            // This is paired with the removal in OnPause, so each resumed period holds exactly one
            // subscription.
            mAdapter.ItemRowClicked += HandleOnRowClicked;

            IsLoading = true;
            // The rest of this method runs only after GetData completes. IsLoading stays true, and
            // the progress bar stays visible, until then.
            MilezoEventArgs<List<OrderViewModel>> data = await mController.GetData();
            this.HandleGetData(data);
            IsLoading = false;

            // These calls re-apply both states even when the setters saw no change. For example, a
            // Warning result keeps the old list reference, so the Data setter never fires.
            UpdateUiIsLoading();
            UpdateUiData();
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
            // The position has already been checked against NoPosition by the adapter. The tapped
            // order's OrderId is the only extra passed to the summary activity.
            OrderViewModel model = Data[position];

            var intent = new Android.Content.Intent(Context, typeof(Plugins.SiloMngt.UI.FeedOrders.OrderSummary.OrderSummaryActivity));
            intent.PutExtra(Plugins.SiloMngt.UI.FeedOrders.OrderSummary.OrderSummaryActivity.BUNDLE_ORDER_ID, model.OrderId);
            Context.StartActivity(intent);
        }

        private void HandleGetData(MilezoEventArgs<List<OrderViewModel>> e)
        {
            // Success replaces the list. Warning and Error keep the list shown before, and Error
            // also shows an alert with the error message. Any other state has no effect.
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
