/*
 * Loads one feed order by id through an EditOrderController and shows its properties in a
 * RecyclerView via EditOrderAdapter. When the next button is pressed and no property holds an
 * error, it hands the order to the hosting activity. OnCreate restores the order id, scroll
 * offsets, loading flag, data and per-property editing states from a saved bundle, or reads the id
 * from the arguments set by NewInstance. OnCreateView builds the adapter and gives it the shared
 * mViewStates dictionary; OnResume subscribes the handlers and awaits the controller fetch, and
 * OnPause cancels requests and unsubscribes. The IsLoading and Data setters refresh the UI only on
 * a change, on the UI thread and only while the fragment is resumed.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI.Widget;
using System;
using System.Linq;
using Android.Content;
using MILEZO.MOB.Core.Resources;
using Android.Support.V7.Widget;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    public class EditOrderFragment : PropertyEditingFragment
    {
        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerView;
        MilezoButton mBtnNext;

        IEditOrderListener mListener;

        EditOrderController mController;
        EditOrderAdapter mAdapter;
        string mOrderId;

        /// <summary>
        /// Per-property editing state keyed by string, created empty on a fresh start or
        /// deserialized from the bundle, then handed to the adapter in OnCreateView;
        /// OnSaveInstanceState reads it back from the adapter before serializing it.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        bool mIsLoading;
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

        private FeedOrderObjectData mData;
        public FeedOrderObjectData Data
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
                // The view fields only exist after OnCreateView; checking IsResumed when the
                // lambda runs keeps the restore in OnCreate, which sets IsLoading before any view
                // exists, from touching the progress bar.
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
                // A value set while not resumed is not lost: OnResume calls UpdateUiData and
                // UpdateUiLoading again after its fetch completes.
                if (!IsResumed) return;

                if (mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        /// <summary>
        /// The order id travels in the arguments bundle under "mOrderId", which OnCreate reads when
        /// there is no saved state.
        /// </summary>
        public static EditOrderFragment NewInstance(string orderId)
        {
            EditOrderFragment frag = new EditOrderFragment();
            Bundle args = new Bundle();
            args.PutString("mOrderId", orderId);
            frag.Arguments = args;
            return frag;
        }

        /// <summary>
        /// mIsFirstLoad is saved and restored so a recreated fragment keeps telling the controller
        /// what it told it before; -1 marks a scroll offset that was never measured.
        /// </summary>
        bool mIsFirstLoad = true;
        int mScrollX = -1;
        int mScrollY = -1;

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are measured only while the list exists; otherwise the previously restored
            // values, or -1, are written.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            outState.PutString("mOrderId", mOrderId);

            outState.PutBoolean("IsLoading", this.IsLoading);
            // The controller turns Data into a string for the bundle, and its RestoreInstanceState
            // reverses this in OnCreate.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));

            // Takes the adapter's current dictionary so states changed through the list are the
            // ones serialized.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the app container and supplies the title, the fetch,
            // request cancellation and the data string conversion.
            mController = AppState.Instance.Container.GetInstance<EditOrderController>();

            this.ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                mOrderId = savedInstanceState.GetString("mOrderId");

                // These go through the property setters, but IsResumed is false during OnCreate,
                // so no view is touched yet.
                this.IsLoading = savedInstanceState.GetBoolean("IsLoading");
                this.Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mOrderId = this.Arguments.GetString("mOrderId");

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // Null when the activity does not implement IEditOrderListener;
            // HandleOnNextButtonClicked checks for that.
            mListener = context as IEditOrderListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_editorder, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.edit_order_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.edit_order_recyclerview);
            mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.edit_order_btn_next);

            // A new adapter is built each time the view is created and is also passed to the base
            // class through its Adapter property.
            this.Adapter = mAdapter = new EditOrderAdapter();

            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            // The saved offsets are applied to the children currently laid out.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            this.HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are attached here and detached in OnPause, so each resume/pause pair adds
            // and removes exactly one subscription.
            mAdapter.RowClicked += HandleRowClick;

            mBtnNext.Click += HandleOnNextButtonClicked;

            IsLoading = true;

            // mIsFirstLoad tells the controller whether this is the first fetch or a return with
            // data already held. It becomes false after the first fetch that was not cancelled.
            MilezoEventArgs<FeedOrderObjectData> e = await mController.GetOrderData(mOrderId, this.Data, mIsFirstLoad);
            // Only Success replaces Data; Error and Exception show an alert, and any other state
            // leaves Data unchanged.
            this.HandleGetData(e);
            mIsFirstLoad = e.IsCancelled;

            IsLoading = false;
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // A request still running when the fragment pauses is cancelled; the next OnResume
            // starts a new fetch.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;

            mBtnNext.Click -= HandleOnNextButtonClicked;
        }

        void HandleOnNextButtonClicked(object sender, EventArgs e)
        {
            // Only the first errored entry in dictionary enumeration order is shown, and the
            // listener is not called until no entry has an error.
            var error = this.mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (error != null)
            {
                this.CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK, null);
                return;
            }
            if (mListener != null)
            {
                // Passes the current Data to the host; if the host has no listener, the click does
                // nothing further.
                mListener.OrderInfoCompleted(this.Data);
            }
        }

        /// <summary>
        /// Turns a fetch result into either new data or an error alert using the result's Data or
        /// ErrData.
        /// </summary>
        void HandleGetData(MilezoEventArgs<FeedOrderObjectData> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    this.Data = e.Data;
                    break;
                case ResultState.Error:
                case ResultState.Exception:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }
    }
}
