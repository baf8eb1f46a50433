/*
 * Shows the items of a feed order in two interchangeable lists: a read-only list whose rows open
 * an item, and an edit list whose rows can be removed with a snackbar undo. Edit mode works on
 * mDataCopy, a copy made by the controller. Only the Done menu item, through SetData, moves the
 * copy's item and property lists back into mData. Leaving edit mode by back or home does not apply
 * the copy, and the next Edit press replaces it. Each OnResume reloads the order through the
 * controller. Saved state serialises Data, the copy, the flags and the scroll values through the
 * same controller. Navigation to other screens goes through the host as IOrderListener.
 */
using System;

using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Toast;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using TextView = Android.Widget.TextView;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.CustomHolder;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.NewOrder
{
    internal class NewOrderItemListFragment : ActionBarFragment
    {
        MILEZOProgressBar mProgressBar;
        RecyclerView mRecyclerViewList;
        RecyclerView mRecyclerViewEdit;
        RelativeLayout mLytEmpty;
        LinearLayout mLytTop;
        MilezoButton mBtnAdd;
        MilezoButton mBtnPlaceOrder;

        IMenuItem mMenuEdit;
        IMenuItem mMenuDone;

        Snackbar mSnackbar;

        IOrderListener mListener;

        NewOrderItemListViewAdapter mListAdapter;
        NewOrderItemListEditAdapter mEditAdapter;

        NewOrderItemListController mController;

        bool mIsLoading;
        bool mIsEditing;
        /// <summary>
        /// Set by a removal in the edit list and restored by its undo; drives whether Done is
        /// enabled.
        /// </summary>
        bool mIsDirty;

        FeedOrderObjectData mData;
        /// <summary>
        /// Working copy shown by the edit list. It stays null until edit mode is entered or a saved
        /// copy is restored.
        /// </summary>
        FeedOrderObjectData mDataCopy { get; set; }

        /// <summary>
        /// These start at -1, and only the restore in OnCreate changes them. OnCreateView passes
        /// them to OffsetChildren*, and OnSaveInstanceState writes them back unchanged.
        /// </summary>
        int mListScrollX = -1;
        int mListScrollY = -1;
        int mEditScrollX = -1;
        int mEditScrollY = -1;

        public bool IsLoading
        {
            get { return mIsLoading; }
            // Only a real change calls UpdateUiLoading, so setting the same value again leaves the
            // progress bar alone. While this is true, OnOptionsItemSelected consumes every menu
            // item without acting.
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        bool IsDirty
        {
            get { return mIsDirty; }
            // Unlike IsLoading, every set refreshes the menu, because the Done item's enabled
            // state follows this flag.
            set
            {
                mIsDirty = value;
                UpdateUiMenuEdit();
            }
        }

        /// <summary>
        /// Read by the activity to decide whether back and home should leave edit mode instead of
        /// navigating.
        /// </summary>
        public bool IsEditing
        {
            get { return mIsEditing; }
        }

        public FeedOrderObjectData Data
        {
            get { return mData; }
            // Reference assignment only, with no UI refresh. The activity sets this when an item
            // screen completes, and the next OnResume passes it to the controller.
            set
            {
                if (mData != value)
                {
                    mData = value;
                }
            }
        }

        void UpdateUiLoading()
        {
            // Each Update method is posted through RunOnUiThread and does nothing unless the
            // fragment is resumed. A call that arrives after the awaited load in OnResume, once
            // the fragment has paused, therefore leaves the views and menu untouched.
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiMenuEdit()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mMenuEdit != null)
                    {
                        // Edit is enabled only when mData has at least one item. Done follows
                        // IsDirty, and only once the edit adapter exists.
                        mMenuEdit.SetEnabled((mData != null && mData.OrderItemObjs != null && mData.OrderItemObjs.Count > 0));
                    }
                    if (mMenuDone != null && mEditAdapter != null)
                    {
                        mMenuDone.SetEnabled(IsDirty);
                    }
                }
            });
        }

        /// <summary>
        /// In edit mode the top buttons and Place Order are hidden and the edit list replaces the
        /// view list. With no items, both lists hide and the empty layout shows in either mode.
        /// Place Order also needs WRITE_SILO.
        /// </summary>
        void UpdateUiState()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mMenuEdit != null)
                    {
                        mMenuEdit.SetVisible(!mIsEditing);
                    }

                    if (mMenuDone != null)
                    {
                        mMenuDone.SetVisible(mIsEditing);
                    }

                    mBtnAdd.Enabled = !mIsEditing;

                    mLytTop.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;

                    if (mData != null && mData.OrderItemObjs != null && mData.OrderItemObjs.Count > 0)
                    {
                        mLytEmpty.Visibility = ViewStates.Gone;
                        mRecyclerViewList.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;
                        mRecyclerViewEdit.Visibility = mIsEditing ? ViewStates.Visible : ViewStates.Gone;
                    }
                    else
                    {
                        mLytEmpty.Visibility = ViewStates.Visible;
                        mRecyclerViewList.Visibility = ViewStates.Gone;
                        mRecyclerViewEdit.Visibility = ViewStates.Gone;
                    }

                    if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO) && !mIsEditing)
                    {
                        mBtnPlaceOrder.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        mBtnPlaceOrder.Visibility = ViewStates.Gone;
                    }
                }
            });
        }

        void UpdateUiListData()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mListAdapter != null)
                    {
                        // The view adapter shares the mData reference, so later changes to mData's
                        // lists show after the next notify.
                        mListAdapter.Datas = mData;
                        mListAdapter.NotifyDataSetChanged();
                    }
                }
            });
        }

        void UpdateUiEditData()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mEditAdapter != null)
                    {
                        // Each call replaces the working copy with a fresh copy of mData; OnResume
                        // keeps an existing copy, so removals not yet applied survive. A null copy
                        // leaves the adapter showing its previous data.
                        mDataCopy = mController.GetDataCopy(mData);
                        if (mDataCopy != null)
                        {
                            mEditAdapter.Datas = mDataCopy;
                            mEditAdapter.NotifyDataSetChanged();
                        }
                    }
                }
            });
        }

        void UpdateUiEmptyData()
        {
            RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    if (mData.OrderItemObjs != null && mData.OrderItemObjs.Count > 0)
                    {
                        mLytEmpty.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        mLytEmpty.Visibility = ViewStates.Visible;
                    }
                }
            });
        }

        void UpdateUiToastStatus(String message)
        {
            // Unlike the other Update methods, this toast does not check IsResumed.
            RunOnUiThread(() =>
            {
                ShowMessage(message, ToastState.Success,
                            Resource.Drawable.ico_toast_success, ToastLength.Long);
            });
        }

        /// <summary>
        /// Leaves edit mode without copying mDataCopy into mData. It is called by the activity on
        /// back and by the Home branch in OnOptionsItemSelected.
        /// </summary>
        public void SetViewMode()
        {
            mIsEditing = false;
            UpdateUiState();
        }

        public static NewOrderItemListFragment NewInstance(FeedOrderObjectData data)
        {
            NewOrderItemListFragment f = new NewOrderItemListFragment();
            // The data is stored on the field and the Bundle stays empty. After re-creation, Data
            // therefore comes from the saved "Data" string in OnCreate, not from the arguments.
            f.mData = data;

            var args = new Bundle();
            f.Arguments = args;

            return f;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutInt("mListScrollX", mListScrollX);
            outState.PutInt("mListScrollY", mListScrollY);
            outState.PutInt("mEditScrollX", mEditScrollX);
            outState.PutInt("mEditScrollY", mEditScrollY);

            outState.PutBoolean("mIsDirty", mIsDirty);
            outState.PutBoolean("mIsEditing", mIsEditing);
            outState.PutBoolean("IsLoading", IsLoading);

            // Data is always saved, and the working copy only in edit mode, both as strings
            // produced by the controller. OnCreate reads them back with RestoreInstanceState.
            outState.PutString("Data", mController.SaveInstanceState(Data));
            if (mIsEditing && mDataCopy != null)
                outState.PutString("DataCopy", mController.SaveInstanceState(mDataCopy));
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<NewOrderItemListController>();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mListScrollX = savedInstanceState.GetInt("mListScrollX");
                mListScrollY = savedInstanceState.GetInt("mListScrollY");
                mEditScrollX = savedInstanceState.GetInt("mEditScrollX");
                mEditScrollY = savedInstanceState.GetInt("mEditScrollY");

                mIsDirty = savedInstanceState.GetBoolean("mIsDirty");
                mIsEditing = savedInstanceState.GetBoolean("mIsEditing");
                // Goes through the property setter, so a change queues UpdateUiLoading, which only
                // acts once the fragment is resumed.
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
                string dataCopy = savedInstanceState.GetString("DataCopy");
                // The key is absent when the fragment was not editing at save time, so mDataCopy
                // stays null.
                if (dataCopy != null)
                    mDataCopy = mController.RestoreInstanceState(dataCopy);
            }
            else
            {
                mIsEditing = false;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_orderitem_list, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.orderitem_list_progressbar);

            mRecyclerViewList = view.FindViewById<RecyclerView>(Resource.Id.orderitem_list_recyclerview_list);
            mRecyclerViewEdit = view.FindViewById<RecyclerView>(Resource.Id.orderitem_list_recyclerview_edit);

            mLytEmpty = view.FindViewById<RelativeLayout>(Resource.Id.orderitem_list_empty);
            var emptyText = view.FindViewById<TextView>(Resource.Id.orderitem_list_empty_txt);
            emptyText.Text = SiloMngtStrings.FeedOrder_EmptyText;

            mLytTop = view.FindViewById<LinearLayout>(Resource.Id.orderitem_list_layout_btn);

            mBtnAdd = view.FindViewById<MilezoButton>(Resource.Id.orderitem_list_btnadd);
            mBtnAdd.Text = SiloMngtStrings.FeedOrder_AddButton;

            mBtnPlaceOrder = view.FindViewById<MilezoButton>(Resource.Id.new_order_btn_next);
            mBtnPlaceOrder.Text = SiloMngtStrings.FeedOrder_PlaceOrderButton;

            mListAdapter = new NewOrderItemListViewAdapter();
            mEditAdapter = new NewOrderItemListEditAdapter();

            mRecyclerViewList.SetAdapter(mListAdapter);
            mRecyclerViewList.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerViewList.OffsetChildrenHorizontal(mListScrollX);
            mRecyclerViewList.OffsetChildrenVertical(mListScrollY);
            mRecyclerViewList.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewList, mListAdapter);

            mRecyclerViewEdit.SetAdapter(mEditAdapter);
            mRecyclerViewEdit.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerViewEdit.OffsetChildrenHorizontal(mEditScrollX);
            mRecyclerViewEdit.OffsetChildrenVertical(mEditScrollY);
            mRecyclerViewEdit.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewEdit, mEditAdapter);

            // Without WRITE_SILO no options menu is requested, so Edit and Done never appear and
            // the add button is hidden.
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);
            mBtnAdd.Visibility = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO) ? ViewStates.Visible : ViewStates.Gone;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The host must implement IOrderListener. Otherwise mListener is null, and the add,
            // place order and row click handlers skip navigation.
            mListener = context as IOrderListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        /// <summary>
        /// Handlers are attached here and detached in OnPause, so each resume attaches exactly one
        /// of each. The order is reloaded through the controller on every resume. On success
        /// HandleOnGetOrderItemInformation replaces mData; on error it shows an alert and keeps the
        /// current data.
        /// </summary>
        public async override void OnResume()
        {
            base.OnResume();

            mBtnAdd.Click += BtnAdd_Click;
            mBtnPlaceOrder.Click += BtnPlaceOrder_Click;

            mListAdapter.ItemRowClicked += Adapter_ItemRowClicked;
            mEditAdapter.ItemRemoveClicked += Adapter_ItemRemoveClicked;

            IsLoading = true;

            var result = await mController.GetOrderItemListData(mData);

            HandleOnGetOrderItemInformation(result);

            IsLoading = false;

            UpdateUiMenuEdit();
            UpdateUiState();

            // A copy restored from saved state, or kept from before a pause, is shown as it is, so
            // removals made before a rotation survive. A fresh copy is made from mData only when
            // none exists.
            if (mIsEditing && mDataCopy != null)
            {
                mEditAdapter.Datas = mDataCopy;
                mEditAdapter.NotifyDataSetChanged();
            }
            else if (mIsEditing)
            {
                UpdateUiEditData();
            }
            else
            {
                UpdateUiListData();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            // A pending undo snackbar is dismissed here, so a removal can no longer be undone once
            // the fragment pauses.
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            mBtnAdd.Click -= BtnAdd_Click;
            mBtnPlaceOrder.Click -= BtnPlaceOrder_Click;

            mListAdapter.ItemRowClicked -= Adapter_ItemRowClicked;
            mEditAdapter.ItemRemoveClicked -= Adapter_ItemRemoveClicked;

            HideSoftKeyboard(View);
        }

        public override void OnStop()
        {
            base.OnStop();
            // Cancels the controller's outstanding requests once the fragment stops.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // When this check fails, mMenuEdit and mMenuDone stay null, which the Update methods
            // check for.
            if (mController.HasWritePermission)
            {
                inflater.Inflate(Resource.Menu.menu_order_item_list, menu);
                mMenuEdit = menu.FindItem(Resource.Id.order_item_list_menu_edit);
                mMenuEdit.SetTitle(Strings.App_Edit);

                mMenuDone = menu.FindItem(Resource.Id.order_item_list_menu_save);
                mMenuDone.SetTitle(Strings.App_Done);

                UpdateUiMenuEdit();
                UpdateUiState();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // While loading, every item, Home included, returns true without acting.
            if (!IsLoading)
            {
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    if (mIsEditing)
                    {
                        SetViewMode();
                        return true;
                    }
                }
                else
                {
                    if (mMenuEdit.ItemId == item.ItemId)
                    {
                        // Entering edit mode calls UpdateUiEditData, which builds a fresh copy of
                        // mData for the edit list.
                        mIsEditing = true;
                        UpdateUiState();
                        UpdateUiEditData();
                        return true;
                    }
                    else if (mMenuDone.ItemId == item.ItemId)
                    {
                        // The flag is cleared before SetData, so the UpdateUiState call inside it
                        // shows the view list again.
                        mIsEditing = false;
                        SetData();
                        return true;
                    }
                }

                return base.OnOptionsItemSelected(item);
            }

            return true;
        }

        /// <summary>
        /// Assigns the copy's item and property list objects to mData, then refreshes the list, the
        /// mode and the menu. The adapters index both lists by the same position, so the two are
        /// always swapped together.
        /// </summary>
        void SetData()
        {
            IsLoading = true;

            mData.OrderItemObjs = mDataCopy.OrderItemObjs;
            mData.PropertyList = mDataCopy.PropertyList;

            UpdateUiListData();
            UpdateUiState();
            UpdateUiMenuEdit();

            IsLoading = false;
        }

        void HandleOnGetOrderItemInformation(MilezoEventArgs<FeedOrderObjectData> e)
        {
            // Any result state other than Success or Error leaves mData unchanged and shows
            // nothing.
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case global::MOB.Common.Data.ResultState.Success:
                        mData = e.Data;
                        break;
                    case global::MOB.Common.Data.ResultState.Error:
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null, null);
                        break;
                }
            });
        }

        void BtnAdd_Click(object sender, EventArgs e)
        {
            if (mListener != null)
            {
                mListener.AddOrderItem(Data);
            }
        }

        void BtnPlaceOrder_Click(object sender, EventArgs e)
        {
            // An order needs at least one item; with none, an error alert is shown instead of
            // calling the listener.
            if (Data.OrderItemObjs.Count > 0)
            {
                if (mListener != null)
                {
                    mListener.ConfirmOrder(Data);
                }
            }
            else
            {
                CreateAndShowAlert(Strings.App_Error_Title, SiloMngtStrings.FeedOrder_MinimumOrderItemErrorMsg, Strings.App_OK, null, null);
            }
        }

        void Adapter_ItemRowClicked(string orderItemId)
        {
            // The view adapter reports the Id of the row's object, and the item is looked up by
            // that Id in Data. With no match, nothing opens.
            var orderItem = Data.OrderItemObjs.Find(o => o.Id == orderItemId);
            if (mListener != null && orderItem != null)
            {
                mListener.EditOrderItem(Data, orderItem);
            }
        }

        /// <summary>
        /// Removal edits only mDataCopy. The item and the property at the same position are removed
        /// together to keep the two lists aligned; for example, removing position 1 from items
        /// [A,B,C] leaves [A,C] in both lists. The removed pair is captured first so Undo can put
        /// it back at the same position.
        /// </summary>
        void Adapter_ItemRemoveClicked(int position)
        {
            var orderItemObj = mDataCopy.OrderItemObjs[position];
            var infoProp = mDataCopy.PropertyList[position] as ComponentInfoProperty;
            mDataCopy.OrderItemObjs.RemoveAt(position);
            mDataCopy.PropertyList.RemoveAt(position);
            mEditAdapter.NotifyItemRemoved(position);

            // Captured before this removal marks the data dirty, so Undo can put the flag back as
            // it was.
            var previousDirtyFlag = IsDirty;

            // The snackbar only appears when a suitable parent view is found; the removal and the
            // dirty flag apply either way.
            var parentView = UIHelper.FindSuitableParent(View);
            if (parentView != null)
            {
                mSnackbar = Snackbar.Make(View, string.Format(Strings.App_SnackBar_Deleted, infoProp.TitleInfo), Snackbar.LengthLong)
                               .SetAction(Strings.App_SnackBar_Undo, delegate (View sender)
                                {
                                    // Undo is ignored once the fragment is no longer resumed.
                                    if (IsResumed)
                                    {
                                        mDataCopy.OrderItemObjs.Insert(position, orderItemObj);
                                        mDataCopy.PropertyList.Insert(position, infoProp);
                                        mEditAdapter.NotifyItemInserted(position);

                                        IsDirty = previousDirtyFlag;
                                        mSnackbar = null;
                                    }
                                });

                mSnackbar.SetActionTextColor(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal));
                var subView = (TextView)mSnackbar.View.FindViewById((Resource.Id.snackbar_text));
                if (subView != null)
                {
                    subView.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal)));
                }
                mSnackbar.Show();
            }

            // Set after the snapshot above, so Undo restores the value from before this removal.
            IsDirty = true;
        }
    }
}
