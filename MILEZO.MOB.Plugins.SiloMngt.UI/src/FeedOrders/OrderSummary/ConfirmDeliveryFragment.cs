/*
 * Loads the delivery-confirmation data for one feed order, shows it as editable property rows in a
 * RecyclerView, and submits it from a Save menu item. NewInstance packs the order id, the order
 * date and a first-load flag into the arguments. OnCreate reads them back, or reads the saved
 * bundle when the fragment is recreated, including serialized data and per-row view states.
 * OnResume fetches data from the controller only while the first-load flag is set, and OnPause
 * cancels pending controller requests. Setting IsLoading or Data pushes the change to the progress
 * bar or adapter on the UI thread, but only while the fragment is resumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Content.PM;
using Android.Content;

using MILEZO.MOB.Core.Resources;
using ErrorInfo = MOB.Common.Error.MobErrorInfo;
using ResultState = MOB.Common.Data.ResultState;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderSummary
{
    public class ConfirmDeliveryFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        private IMenuItem mMenuSave;

        private ConfirmDeliveryController mController;
        private ConfirmDeliveryAdapter mAdapter;

        private String mOrderId;
        private Int64 mOrderDate;

        private bool mIsFirstLoad;
        private Dictionary<String, PropertyEditingState> mViewStates;
        private bool mIsLoading;
        /// <summary>
        /// The setter acts only on a real change, so assigning the current value again posts no UI
        /// update.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ConfirmDeliveryObjectData mData;
        public ConfirmDeliveryObjectData Data
        {
            get { return mData; }
            set
            {
                // Only a value that differs from the current one (by !=) triggers UpdateUiData.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the fragment is resumed; OnResume calls this again, so a change made
        /// while paused shows up on the next resume.
        /// </summary>
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ?
                        ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// Data is first assigned in OnCreate, before OnCreateView builds the adapter, so nothing
        /// is pushed then; the adapter gets mData through its constructor instead.
        /// </summary>
        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        /// <summary>
        /// The first-load flag set to true makes the first OnResume fetch the order's data from the
        /// controller.
        /// </summary>
        public static ConfirmDeliveryFragment NewInstance(String orderId, Int64 orderDate)
        {
            ConfirmDeliveryFragment fragment = new ConfirmDeliveryFragment();

            Bundle args = new Bundle();
            args.PutString("mOrderId", orderId);
            args.PutLong("mOrderDate", orderDate);
            args.PutBoolean("mIsFirstLoad", true);

            fragment.Arguments = args;

            return fragment;
        }

        /// <summary>
        /// Start at -1 until OnSaveInstanceState reads real offsets from the recycler view.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read only while the view exists; otherwise the values restored in
            // OnCreate are saved again unchanged.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mOrderId", mOrderId);
            outState.PutLong("mOrderDate", mOrderDate);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // Relies on mController, which is resolved in OnCreate.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            // Takes the adapter's view states so row edits and errors are saved; without an
            // adapter the dictionary from OnCreate is written instead.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller must be resolved first because the title, the state restore and every
            // later call depend on it.
            mController = AppState.Instance.Container.GetInstance<ConfirmDeliveryController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                mOrderId = savedInstanceState.GetString("mOrderId");
                mOrderDate = savedInstanceState.GetLong("mOrderDate");
                // A load that was running at save time is not shown as running; the saved
                // first-load flag decides whether OnResume fetches again.
                IsLoading = false;
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mOrderId = Arguments.GetString("mOrderId");
                mOrderDate = Arguments.GetLong("mOrderDate");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                Data = new ConfirmDeliveryObjectData();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_confirmdelivery, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.confirmdelivery_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.confirmdelivery_recyclerview);

            // The adapter gets the current data and the view-state dictionary; OnSaveInstanceState
            // later reads ViewStates back from the adapter.
            Adapter = mAdapter = new ConfirmDeliveryAdapter(mData);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, (int)Orientation.Vertical, false));
            // Re-applies the scroll offsets saved in OnSaveInstanceState.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed so that OnCreateOptionsMenu runs and adds the Save item.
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
            // Attached on every resume and detached in OnPause, so the handler is registered at
            // most once at a time.
            mAdapter.RowClicked += HandleRowClick;
            if (mIsFirstLoad)
            {
                IsLoading = true;
                MilezoEventArgs<ConfirmDeliveryObjectData> eventArg = await mController.GetConfirmDeliveryData(mOrderId, mOrderDate);
                HandleGetData(eventArg);
                // The flag stays true only when the request was cancelled, for example by
                // CancelAllRequests in OnPause, so the next resume fetches again. Success and
                // error both clear it.
                mIsFirstLoad = eventArg.IsCancelled;
                IsLoading = false;
            }
            // Runs even when nothing was fetched, to show data or loading state that changed while
            // the fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Stops any fetch or save still running once the screen is no longer in front.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_confirm_delivery_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.confirm_delivery_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Takes the first row state flagged with an error; its message is shown and
                // nothing is submitted until every row is error-free.
                ErrorInfo errorInfo = mViewStates.Where(vs => vs.Value.HasError)
                                                 .Select(vs => vs.Value.ErrorInfo)
                                                 .FirstOrDefault();
                if (errorInfo != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message,
                                       Strings.App_OK, null);
                }
                else
                {
                    SetData();
                }
                return true;
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Any other state, such as a cancelled request, leaves Data unchanged and shows no alert.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<ConfirmDeliveryObjectData> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message,
                        Strings.App_OK, null);
                    break;
            }
        }

        /// <summary>
        /// On success, returns Ok to the hosting activity and closes it; if the fragment is already
        /// detached, nothing happens.
        /// </summary>
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message,
                        Strings.App_OK, null);
                    break;
            }
        }

        /// <summary>
        /// The IsLoading guard drops a second Save tap while a submission is still pending.
        /// </summary>
        private async void SetData()
        {
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            MilezoEventArgs<FeedOrderObjectData> eventArg = await mController.ConfirmDelivery(Data);
            HandleSetData(eventArg);
            IsLoading = false;
        }
    }
}
