/*
 * Shows one feed order as a screen: a list of the order's properties, buttons to confirm the
 * order, confirm delivery or cancel it, an edit menu entry, and a step-by-step status strip.
 * NewInstance puts the order id in the fragment arguments. OnCreate resolves an
 * OrderSummaryController and restores saved state, OnCreateView binds the views and the
 * OrderSummaryAdapter, and every OnResume fetches the order again through the controller. Fetched
 * or updated data is stored in mData. The UpdateUi methods then push it to the adapter, buttons,
 * progress bar and status strip, each on the UI thread and only while the fragment is resumed.
 * OnResume attaches the button and row handlers, and OnPause detaches them and cancels the
 * controller's pending requests.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder;
using Android.Support.V7.Widget;
using Fragment = Android.Support.V4.App.Fragment;
using TextView = MILEZO.MOB.UI.Widget.TextView;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.Attachments;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.OrderSummary
{
    /// <summary>
    /// Extends PropertyEditingFragment, so rows that are not attachment nodes go to the inherited
    /// HandleRowClick. The base class also receives the adapter through its Adapter property.
    /// </summary>
    public class OrderSummaryFragment : PropertyEditingFragment
    {
        /// <summary>
        /// Shown while IsLoading is true and hidden otherwise. UpdateUiLoading is the only code
        /// that touches it.
        /// </summary>
        MILEZOProgressBar mProgressBar = null;
        RecyclerView mRecyclerView = null;
        /// <summary>
        /// The visibility of the three action buttons is recomputed by UpdateUiButton from the
        /// controller's IsAllow checks each time data is loaded or changed.
        /// </summary>
        MilezoButton mBtnConfirmOrder = null;
        MilezoButton mBtnConfirmDelivery = null;
        MilezoButton mBtnCancelOrder = null;

        /// <summary>
        /// Stays null until OnCreateOptionsMenu inflates the menu. UpdateUiButton does nothing at
        /// all while it is null, so button visibility waits until the menu exists.
        /// </summary>
        IMenuItem mMenuEdit = null;

        // Status 4 items
        LinearLayout mStatus4Lyt = null;
        /// <summary>
        /// In each strip, ImageN is step N, LineN joins step N to step N+1, and TxtN labels step N.
        /// This four-step strip is filled only by UpdateOrderByApiStatus.
        /// </summary>
        ImageView mStatus4Image1 = null;
        View mStatus4Line1 = null;
        ImageView mStatus4Image2 = null;
        View mStatus4Line2 = null;
        ImageView mStatus4Image3 = null;
        View mStatus4Line3 = null;
        ImageView mStatus4Image4 = null;
        TextView mStatus4Txt1 = null;
        TextView mStatus4Txt2 = null;
        TextView mStatus4Txt3 = null;
        TextView mStatus4Txt4 = null;

        // Status 3 items
        LinearLayout mStatus3Lyt = null;
        /// <summary>
        /// Three-step strip, filled only by UpdateOrderByEmailStatus for the Ordered, Confirmed and
        /// Delivered statuses.
        /// </summary>
        ImageView mStatus3Image1 = null;
        View mStatus3Line1 = null;
        ImageView mStatus3Image2 = null;
        View mStatus3Line2 = null;
        ImageView mStatus3Image3 = null;
        TextView mStatus3Txt1 = null;
        TextView mStatus3Txt2 = null;
        TextView mStatus3Txt3 = null;

        // Status 2 items
        LinearLayout mStatus2Lyt = null;
        /// <summary>
        /// Two-step strip, used by both status methods, and only for a Cancelled order.
        /// </summary>
        ImageView mStatus2Image1 = null;
        View mStatus2Line1 = null;
        ImageView mStatus2Image2 = null;
        TextView mStatus2Txt1 = null;
        TextView mStatus2Txt2 = null;

        // Members
        OrderSummaryController mController = null;
        /// <summary>
        /// Created in OnCreateView and given the same mViewStates dictionary, so per-row editing
        /// state survives view recreation and can be saved.
        /// </summary>
        OrderSummaryAdapter mAdapter = null;
        /// <summary>
        /// Read from the arguments on first creation and from the saved bundle afterwards. It is
        /// the key for every controller fetch and the extra handed to the edit, delivery and
        /// attachment screens.
        /// </summary>
        string mOrderId = null;

        // Save instance state
        int mScrollX = -1;
        /// <summary>
        /// Both offsets stay at -1 until OnSaveInstanceState reads real offsets from the
        /// RecyclerView. OnCreate restores them, and OnCreateView applies them as child offsets.
        /// </summary>
        int mScrollY = -1;
        /// <summary>
        /// Per-row PropertyEditingState keyed by string. OnCreate always sets it, either new or
        /// deserialized, so OnSaveInstanceState can serialize it without a null check.
        /// </summary>
        Dictionary<string, PropertyEditingState> mViewStates = null;

        // UI status
        bool mIsLoading = false;
        /// <summary>
        /// The setter repaints the progress bar only when the value actually changes. Setting true
        /// twice in a row triggers a single UpdateUiLoading.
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

        FeedOrderObjectData mData = null;
        /// <summary>
        /// Assigning through this property refreshes the adapter only when the new object differs
        /// (by !=) from the current one. The confirm and cancel handlers write mData directly and
        /// repaint explicitly instead.
        /// </summary>
        public FeedOrderObjectData Data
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
        /// The change is posted to the UI thread and dropped while the fragment is not resumed. A
        /// value set during OnCreate therefore shows nothing until OnResume repaints.
        /// </summary>
        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// Hands the whole order object to the adapter, which builds the rows from it. It is
        /// skipped before OnCreateView has created the adapter or while the fragment is not
        /// resumed.
        /// </summary>
        void UpdateUiData()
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
        /// Each control's visibility follows the matching controller check on the current Data. For
        /// example, if IsAllowCancelOrder returns false, the cancel button becomes Gone. All four
        /// controls are left untouched when the menu item, the controller or Data is still missing.
        /// </summary>
        void UpdateUiButton()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed &&
                    mController != null &&
                    mBtnConfirmDelivery != null &&
                    mBtnCancelOrder != null &&
                    mMenuEdit != null &&
                    Data != null)
                {
                    mBtnConfirmOrder.Visibility = mController.IsAllowConfirmOrder(Data) ? ViewStates.Visible : ViewStates.Gone;
                    mBtnConfirmDelivery.Visibility = mController.IsAllowConfirmDelivery(Data) ? ViewStates.Visible : ViewStates.Gone;
                    mBtnCancelOrder.Visibility = mController.IsAllowCancelOrder(Data) ? ViewStates.Visible : ViewStates.Gone;
                    mMenuEdit.SetVisible(mController.IsAllowEditOrder(Data));
                }
            });
        }

        /// <summary>
        /// Chooses the strip builder by supplier id. An id string equal to Guid.Empty.ToString()
        /// goes to UpdateOrderByEmailStatus, and any other string, null included, goes to
        /// UpdateOrderByApiStatus.
        /// </summary>
        void UpdateUiOrderStatus()
        {
            this.RunOnUiThread(() =>
            {
                if (IsResumed &&  Data != null)
                {
                    if (Data.OrderObj.FMSupplierId == Guid.Empty.ToString())
                    {
                        UpdateOrderByEmailStatus(this.Data);
                    }
                    else
                    {
                        UpdateOrderByApiStatus(this.Data);
                    }
                }
            });
        }

        /// <summary>
        /// The "mOrderId" key written here must match the key OnCreate reads from Arguments on a
        /// first creation.
        /// </summary>
        public static OrderSummaryFragment NewInstance(string orderId)
        {
            var _fragment = new OrderSummaryFragment();

            var _bundle = new Bundle();
            _bundle.PutString("mOrderId", orderId);
            _fragment.Arguments = _bundle;

            return _fragment;
        }

        /// <summary>
        /// Writes every key that OnCreate reads back: the scroll offsets, the order id, the loading
        /// flag, the controller's string form of Data, and the serialized view states. Renaming a
        /// key on only one side breaks restoring.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Save list scroll position
            if (mRecyclerView != null)
            {
                // Offsets are only refreshed while a RecyclerView exists. Otherwise the last known
                // values, or -1, are written.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            // Manage Properties
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mOrderId", mOrderId);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns the order into a string, and RestoreInstanceState in OnCreate
            // reverses it.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));

            // Adapter stats
            if (mAdapter != null)
            {
                // Takes the adapter's current view states so that edits made in the rows are
                // saved, not just the dictionary restored at creation.
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        /// <summary>
        /// Runs before OnCreateView, which relies on mViewStates and mOrderId being set here.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the application's container. Fetching, confirming,
            // cancelling, saving state and the permission checks all go through it.
            mController = AppState.Instance.Container.GetInstance<OrderSummaryController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mOrderId = savedInstanceState.GetString("mOrderId");
                // These setters call their UpdateUi methods, but nothing is drawn yet because the
                // fragment is not resumed. The restored values are shown once OnResume repaints.
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // A first creation has no saved bundle, so the id comes from the arguments set by
                // NewInstance and the view states start empty.
                mOrderId = Arguments.GetString("mOrderId");
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Looks up every view the fragment later updates, sets the button captions, and wires the
        /// RecyclerView to a new adapter. The status strips are filled later by
        /// UpdateUiOrderStatus.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View _view = inflater.Inflate(Resource.Layout.fragment_ordersummary, null);

            mProgressBar = _view.FindViewById<MILEZOProgressBar>(Resource.Id.order_summary_progressbar);
            mRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.order_summary_recyclerview);
            mBtnConfirmOrder = _view.FindViewById<MilezoButton>(Resource.Id.order_summary_btn_confirmorder);
            mBtnConfirmOrder.Text = Core.Resources.SiloMngtStrings.FeedOrder_ConfirmOrderButton;
            mBtnConfirmDelivery = _view.FindViewById<MilezoButton>(Resource.Id.order_summary_btn_confirmdelivery);
            mBtnConfirmDelivery.Text = Core.Resources.SiloMngtStrings.FeedOrder_ConfirmDeliveryButton;
            mBtnCancelOrder = _view.FindViewById<MilezoButton>(Resource.Id.order_summary_btn_cancelorder);
            mBtnCancelOrder.Text = Core.Resources.SiloMngtStrings.FeedOrder_CancelOrderButton;

            // Status 4 items ( Reject (MILEZO/API/Email), Order, Confirm, Delivering, Delivered )
            this.mStatus4Lyt = _view.FindViewById<LinearLayout>(Resource.Id.order_summary_status4Lyt);
            this.mStatus4Image1 = _view.FindViewById<ImageView>(Resource.Id.status4_imagestatus1);
            this.mStatus4Line1 = _view.FindViewById<View>(Resource.Id.status4_line1);
            this.mStatus4Image2 = _view.FindViewById<ImageView>(Resource.Id.status4_imagestatus2);
            this.mStatus4Line2 = _view.FindViewById<View>(Resource.Id.status4_line2);
            this.mStatus4Image3 = _view.FindViewById<ImageView>(Resource.Id.status4_imagestatus3);
            this.mStatus4Line3 = _view.FindViewById<View>(Resource.Id.status4_line3);
            this.mStatus4Image4 = _view.FindViewById<ImageView>(Resource.Id.status4_imagestatus4);
            this.mStatus4Txt1 = _view.FindViewById<TextView>(Resource.Id.status4_Txt1);
            this.mStatus4Txt2 = _view.FindViewById<TextView>(Resource.Id.status4_Txt2);
            this.mStatus4Txt3 = _view.FindViewById<TextView>(Resource.Id.status4_Txt3);
            this.mStatus4Txt4 = _view.FindViewById<TextView>(Resource.Id.status4_Txt4);

            // Status 3 items ( Order, Confirm, Delivering, Delivered )
            this.mStatus3Lyt = _view.FindViewById<LinearLayout>(Resource.Id.order_summary_status3Lyt);
            this.mStatus3Image1 = _view.FindViewById<ImageView>(Resource.Id.status3_imagestatus1);
            this.mStatus3Line1 = _view.FindViewById<View>(Resource.Id.status3_line1);
            this.mStatus3Image2 = _view.FindViewById<ImageView>(Resource.Id.status3_imagestatus2);
            this.mStatus3Line2 = _view.FindViewById<View>(Resource.Id.status3_line2);
            this.mStatus3Image3 = _view.FindViewById<ImageView>(Resource.Id.status3_imagestatus3);
            this.mStatus3Txt1 = _view.FindViewById<TextView>(Resource.Id.status3_Txt1);
            this.mStatus3Txt2 = _view.FindViewById<TextView>(Resource.Id.status3_Txt2);
            this.mStatus3Txt3 = _view.FindViewById<TextView>(Resource.Id.status3_Txt3);

            // Status 2 items (Order, Reject (MILEZO/Email))
            this.mStatus2Lyt = _view.FindViewById<LinearLayout>(Resource.Id.order_summary_status2Lyt);
            this.mStatus2Image1 = _view.FindViewById<ImageView>(Resource.Id.status2_imagestatus1);
            this.mStatus2Line1 = _view.FindViewById<View>(Resource.Id.status2_line1);
            this.mStatus2Image2 = _view.FindViewById<ImageView>(Resource.Id.status2_imagestatus2);
            this.mStatus2Txt1 = _view.FindViewById<TextView>(Resource.Id.status2_Txt1);
            this.mStatus2Txt2 = _view.FindViewById<TextView>(Resource.Id.status2_Txt2);

            // The same adapter instance goes to the base class's Adapter property and to the local
            // field. Sharing mViewStates with it keeps row state between view recreations.
            Adapter = mAdapter = new OrderSummaryAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Applies the offsets restored in OnCreate. On a first creation both are still -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Makes the host call OnCreateOptionsMenu, which is where mMenuEdit gets its value.
            HasOptionsMenu = true;

            return _view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// The order is fetched again on every resume, so returning from the edit or
        /// confirm-delivery screen shows fresh data. Each += here has a matching -= in OnPause, so
        /// handlers never pile up across resume cycles.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mBtnConfirmOrder.Click += HandleOnConfirmOrderButtonClicked;
            mBtnConfirmDelivery.Click += HandleOnConfirmDeliveryButtonClicked;
            mBtnCancelOrder.Click += HandleOnCancelOrderButtonClicked;
            mAdapter.RowClicked += HandleRowClicked;

            IsLoading = true;
            // The progress bar shows while the fetch is awaited. HandleGetData stores the data
            // only on success, and an error only raises an alert.
            HandleGetData(await mController.GetOrderSummary(mOrderId));
            IsLoading = false;

            // These explicit repaints run even when a setter saw no change. For example, after an
            // Empty or Error result, the Data restored in OnCreate still reaches the adapter,
            // buttons and strip.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiButton();

            UpdateUiOrderStatus();
        }
        /// <summary>
        /// Pending controller requests are cancelled first, then the handlers added in OnResume are
        /// removed. No click on a hidden screen can then start a new request.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            mController.CancelAllRequests();

            mBtnConfirmOrder.Click -= HandleOnConfirmOrderButtonClicked;
            mBtnConfirmDelivery.Click -= HandleOnConfirmDeliveryButtonClicked;
            mBtnCancelOrder.Click -= HandleOnCancelOrderButtonClicked;
            mAdapter.RowClicked -= HandleRowClicked;
        }

        /// <summary>
        /// Keeps the edit item in mMenuEdit so that UpdateUiButton can show or hide it, and gives
        /// it the shared App_Edit caption.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_order_summary, menu);

            mMenuEdit = menu.FindItem(Resource.Id.order_summary_menu_edit);
            mMenuEdit.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Edit);
        }

        /// <summary>
        /// The edit entry opens EditOrderActivity with the order id and creation time, reusing
        /// ConfirmDeliveryActivity's extra keys. Data must be loaded and CreatedTime must have a
        /// value, because .Value is read. Any other item goes to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuEdit.ItemId == item.ItemId)
            {
                Android.Content.Intent _intent = new Android.Content.Intent(Context, typeof(Plugins.SiloMngt.UI.FeedOrders.EditOrder.EditOrderActivity));
                _intent.PutExtra(ConfirmDeliveryActivity.BUNDLE_ORDER_ID, mOrderId);
                _intent.PutExtra(ConfirmDeliveryActivity.BUNDLE_ORDER_DATE, Data.OrderObj.CreatedTime.Value);
                Context.StartActivity(_intent);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Async event handler: the progress bar shows while the controller confirms the order by
        /// its Id. The result is then handled by HandleConfirmOrderData before loading is cleared.
        /// </summary>
        async void HandleOnConfirmOrderButtonClicked(object sender, EventArgs e)
        {
            IsLoading = true;
            HandleConfirmOrderData(await mController.ConfirmOrder(mData.OrderObj.Id));
            IsLoading = false;
        }

        /// <summary>
        /// Opens ConfirmDeliveryActivity with the order id and creation time. No result is read
        /// back here, and the summary refreshes through OnResume when this screen returns.
        /// </summary>
        void HandleOnConfirmDeliveryButtonClicked(object sender, EventArgs e)
        {
            Android.Content.Intent _intent = new Android.Content.Intent(Context, typeof(ConfirmDeliveryActivity));
            _intent.PutExtra(ConfirmDeliveryActivity.BUNDLE_ORDER_ID, mOrderId);
            _intent.PutExtra(ConfirmDeliveryActivity.BUNDLE_ORDER_DATE, Data.OrderObj.CreatedTime.Value);
            Context.StartActivity(_intent);
        }

        /// <summary>
        /// Sends nothing at once. It shows a confirmation alert, and only its OK handler asks the
        /// controller to cancel. The App_Cancel button only closes the alert.
        /// </summary>
        void HandleOnCancelOrderButtonClicked(object sender, EventArgs e)
        {
            // Runs when the user accepts the alert. The progress bar stays on while the cancel
            // request is awaited, and the result goes through HandleCancelOrderData.
            EventHandler<Android.Content.DialogClickEventArgs> _requestDleLoad = async (s, evt) =>
            {
                IsLoading = true;
                HandleCancelOrderData(await mController.CancelOrder(mData.OrderObj.Id));
                IsLoading = false;
            };

            this.CreateAndShowAlert(
                MILEZO.MOB.Core.Resources.Strings.App_Confirmation,
                Core.Resources.SiloMngtStrings.FeedOrder_CancelOrderMessage,
                MILEZO.MOB.Core.Resources.Strings.App_OK,
                _requestDleLoad,
                MILEZO.MOB.Core.Resources.Strings.App_Cancel);

        }

        /// <summary>
        /// Subscribed to the adapter's RowClicked in OnResume and removed in OnPause.
        /// </summary>
        void HandleRowClicked(int position, ViewType type, IObjProperty property)
        {
            // Node rows do something only for the attachment property, which opens the
            // attachment list for this order. Other node rows are ignored, and every
            // other row goes to the base class's row handling.
            if (type ==  ViewType.Node)
            {
                if (property.Metadata.Id == AttachmentProperty.METADATA_ID)
                {
                    Android.Content.Intent _intent = new Android.Content.Intent(Activity, typeof(AttachmentActivity));
                    _intent.PutExtra(AttachmentActivity.BUNDLE_ORDER_ID, mOrderId);
                    StartActivity(_intent);
                }
            }
            else
            {
                HandleRowClick(position, type, property);
            }
        }

        /// <summary>
        /// Only Success changes anything. Data is assigned through the property, which refreshes
        /// the adapter when the object changed. Empty keeps whatever was shown before, and Error
        /// shows the message from ErrData in an alert.
        /// </summary>
        void HandleGetData(MilezoEventArgs<FeedOrderObjectData> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // The buttons and the status strip are not repainted here. OnResume calls
                    // their UpdateUi methods after this returns.
                    Data = e.Data;
                    break;

                case global::MOB.Common.Data.ResultState.Empty:
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// On Success, the returned order replaces the shown one, and the list, buttons and status
        /// strip are all rebuilt. This way the newly allowed actions and the new status step appear
        /// at once. Empty changes nothing, and Error shows an alert with the server message.
        /// </summary>
        void HandleConfirmOrderData(MilezoEventArgs<FeedOrderObjectData> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Written to the field, not the property, so the setter's change check is
                    // skipped. The four calls below repaint everything regardless.
                    mData = e.Data;
                    UpdateUiData();
                    // IsLoading is still true at this point. The caller hides the progress bar
                    // when it sets IsLoading to false after this returns.
                    UpdateUiLoading();
                    UpdateUiButton();
                    UpdateUiOrderStatus();
                    break;

                case global::MOB.Common.Data.ResultState.Empty:
                  
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the result of the cancel request the same way as a confirm: on Success the
        /// returned order replaces the shown one and the whole screen is repainted. Empty is
        /// ignored, and Error raises an alert with the server message.
        /// </summary>
        void HandleCancelOrderData(MilezoEventArgs<FeedOrderObjectData> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Bypasses the Data setter, like the confirm path, and relies on the explicit
                    // repaint that follows.
                    mData = e.Data;
                    UpdateUiData();
                    UpdateUiLoading();
                    UpdateUiButton();
                    UpdateUiOrderStatus();
                    break;

                case global::MOB.Common.Data.ResultState.Empty:
                  
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the strip for orders whose supplier id is the empty Guid string. Every handled
        /// case sets all three layouts, so a strip from an earlier status never stays visible. A
        /// status outside the listed cases leaves the layouts as they were.
        /// </summary>
        void UpdateOrderByEmailStatus(FeedOrderObjectData data)
        {
            // Status must have a value, because .Value is read before the cast to OrderStatus.
            switch ((MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus)data.OrderObj.Status.Value)
            {
                // Suggested, Rejected and Loaded hide every progress layout for e-mail orders.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Suggested:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;
                    break;

                // Three-step strip labelled Ordering, Ordered, Delivered. In this method, steps
                // already reached are tinted color007, later steps color005, and lines that are
                // not yet fully crossed color003. Here only the first step is tinted color007.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Ordered:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Visible;
                    mStatus2Lyt.Visibility = ViewStates.Gone;

                    mStatus3Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus3Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus3Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordering;
                    mStatus3Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_confirm);
                    mStatus3Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus3Line2.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus3Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus3Image3.SetImageResource(Resource.Drawable.ico_feedorder_status_delivered);
                    mStatus3Image3.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus3Txt3.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered;
                    break;

                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Confirmed:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Visible;
                    mStatus2Lyt.Visibility = ViewStates.Gone;

                    mStatus3Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus3Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordering;
                    mStatus3Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_confirm);
                    mStatus3Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Line2.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus3Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus3Image3.SetImageResource(Resource.Drawable.ico_feedorder_status_delivered);
                    mStatus3Image3.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus3Txt3.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered;
                    break;

                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Rejected:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;
                    break;

                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Loaded:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;
                    break;

                // Every step and line of the three-step strip is tinted color007.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Delivered:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Visible;
                    mStatus2Lyt.Visibility = ViewStates.Gone;

                    mStatus3Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus3Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordering;
                    mStatus3Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_confirm);
                    mStatus3Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Line2.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus3Image3.SetImageResource(Resource.Drawable.ico_feedorder_status_delivered);
                    mStatus3Image3.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus3Txt3.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered;
                    break;

                // Two-step strip: an ordered icon, then a cancel icon labelled with the
                // Status_Rejected text, all tinted color007. The first label here uses
                // Status_Ordering, where the API path uses Status_Ordered.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Cancelled:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Visible;

                    mStatus2Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus2Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus2Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus2Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordering;
                    mStatus2Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_cancel);
                    mStatus2Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus2Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Rejected;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the strip for orders with any other supplier id, using the four-step layout
        /// labelled Ordered, Confirmed, Loaded, Delivered. As in the e-mail method, each handled
        /// case sets all three layouts, and an unlisted status leaves them unchanged.
        /// </summary>
        void UpdateOrderByApiStatus(FeedOrderObjectData data)
        {
            // Status must have a value here too, because .Value is read before the cast.
            switch ((MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus)data.OrderObj.Status.Value)
            {
                // Suggested and Ordered show no progress layout for supplier orders.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Suggested:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;
                    break;

                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Ordered:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;
                    break;

                // Only step 1 is tinted color007. Every line is color003 and steps 2 to 4 are
                // color005.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Confirmed:
                    mStatus4Lyt.Visibility = ViewStates.Visible;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;

                    mStatus4Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus4Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus4Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus4Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_confirm);
                    mStatus4Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus4Line2.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus4Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Confirmed;
                    mStatus4Image3.SetImageResource(Resource.Drawable.ico_feedorder_status_delivering);
                    mStatus4Image3.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus4Line3.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus4Txt3.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Loaded;
                    mStatus4Image4.SetImageResource(Resource.Drawable.ico_feedorder_status_delivered);
                    mStatus4Image4.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus4Txt4.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered;
                    break;

                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Rejected:
                    mStatus4Lyt.Visibility = ViewStates.Visible;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;

                    mStatus4Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus4Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus4Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_confirm);
                    mStatus4Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line2.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus4Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Confirmed;
                    mStatus4Image3.SetImageResource(Resource.Drawable.ico_feedorder_status_delivering);
                    mStatus4Image3.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus4Line3.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus4Txt3.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Loaded;
                    mStatus4Image4.SetImageResource(Resource.Drawable.ico_feedorder_status_delivered);
                    mStatus4Image4.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus4Txt4.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered;
                    break;

                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Loaded:
                    mStatus4Lyt.Visibility = ViewStates.Visible;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;

                    mStatus4Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus4Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus4Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_confirm);
                    mStatus4Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line2.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Confirmed;
                    mStatus4Image3.SetImageResource(Resource.Drawable.ico_feedorder_status_delivering);
                    mStatus4Image3.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line3.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color003)));
                    mStatus4Txt3.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Loaded;
                    mStatus4Image4.SetImageResource(Resource.Drawable.ico_feedorder_status_delivered);
                    mStatus4Image4.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color005)));
                    mStatus4Txt4.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered;
                    break;

                // The whole four-step strip, every step and line, is tinted color007.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Delivered:
                    mStatus4Lyt.Visibility = ViewStates.Visible;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Gone;

                    mStatus4Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus4Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus4Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_confirm);
                    mStatus4Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line2.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Confirmed;
                    mStatus4Image3.SetImageResource(Resource.Drawable.ico_feedorder_status_delivering);
                    mStatus4Image3.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Line3.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Txt3.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Loaded;
                    mStatus4Image4.SetImageResource(Resource.Drawable.ico_feedorder_status_delivered);
                    mStatus4Image4.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus4Txt4.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered;
                    break;

                // Same two-step cancel strip as the e-mail path, except that the first label is
                // Status_Ordered instead of Status_Ordering.
                case MILEZO.Shared.Plugins.FeedMgmt.Web.V1.OrderStatus.Cancelled:
                    mStatus4Lyt.Visibility = ViewStates.Gone;
                    mStatus3Lyt.Visibility = ViewStates.Gone;
                    mStatus2Lyt.Visibility = ViewStates.Visible;

                    mStatus2Image1.SetImageResource(Resource.Drawable.ico_feedorder_status_ordered);
                    mStatus2Image1.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus2Line1.SetBackgroundColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus2Txt1.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered;
                    mStatus2Image2.SetImageResource(Resource.Drawable.ico_feedorder_status_cancel);
                    mStatus2Image2.SetColorFilter(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(Activity, Resource.Color.color007)));
                    mStatus2Txt2.Text = MILEZO.MOB.Data.Resources.SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Rejected;
                    break;

                default:
                    break;
            }
        }
    }
}
