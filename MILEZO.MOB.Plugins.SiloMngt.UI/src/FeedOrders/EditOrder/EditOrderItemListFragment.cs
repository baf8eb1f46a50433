using System;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder;

using Android.Support.Design.Widget;

#if MOCK



#else

using System.Linq;
using MOB.Common.Data;
using MILEZO.MOB.Common.Toast;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using TextView = Android.Widget.TextView;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Model;

#endif

namespace MILEZO.MOB.Plugins.SiloMngt.UI.FeedOrders.EditOrder
{
    /// <summary>
    /// View fragment for Order item detail information
    /// </summary>
    class EditOrderItemListFragment : ActionBarFragment
    {
        #region Member variables
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerViewList;
        private RecyclerView mRecyclerViewEdit;
        private RelativeLayout mLytEmpty;
        private LinearLayout mLytTop;
        private MilezoButton mBtnAdd;
        private MilezoButton mBtnNext;
        private IMenuItem mMenuEdit;
        private IMenuItem mMenuDone;
        private Android.Support.Design.Widget.Snackbar mSnackbar;

        private IEditOrderListener mListener;
        private EditOrderItemListViewAdapter mListAdapter;
        private EditOrderItemListEditAdapter mEditAdapter;

        private EditOrderItemListController mController;

        private bool mIsLoading = false;
        private bool mIsEditing = false;
        private bool mIsDirty = false;

        private FeedOrderObjectData mData;
        private FeedOrderObjectData mDataCopy { get; set; }

        private int mListScrollX = -1;
        private int mListScrollY = -1;
        private int mEditScrollX = -1;
        private int mEditScrollY = -1;

        #endregion
        #region Properties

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
            get { return mIsLoading; }
        }


        bool IsDirty
        {
            set
            {
                mIsDirty = value;
                UpdateUiMenuEdit();
            }
            get { return mIsDirty; }
        }


        public bool IsEditing
        {
            get { return mIsEditing; }
        }


        public FeedOrderObjectData Data
        {
            set
            {
                if (mData != value)
                {
                    mData = value;
               }
            }
            get
            {
                return mData;
            }
        }

        #endregion

        #region Update UI
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }


        private void UpdateUiMenuEdit()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuEdit != null)
                        mMenuEdit.SetEnabled(mData != null && mData.OrderItemObjs != null && mData.OrderItemObjs.Count > 0);

                    if (mMenuDone != null && mEditAdapter != null)
                        mMenuDone.SetEnabled(IsDirty);
                }
            });
        }


        private void UpdateUiState()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuEdit != null)
                        mMenuEdit.SetVisible(!mIsEditing);
                    if (mMenuDone != null)
                        mMenuDone.SetVisible(mIsEditing);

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
                        mBtnNext.Visibility = ViewStates.Visible;
                    else
                        mBtnNext.Visibility = ViewStates.Gone;
                }
            });
        }


        private void UpdateUiListData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mListAdapter != null)
                {
                    mListAdapter.Datas = this.mData;
                    mListAdapter.NotifyDataSetChanged();
                }
            });
        }


        private void UpdateUiEditData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mEditAdapter != null)
                {
                    mDataCopy = mController.GetDataCopy(mData);
                    if (mDataCopy != null)
                    {
                        mEditAdapter.Datas = this.mDataCopy;
                        mEditAdapter.NotifyDataSetChanged();
                    }
                }
            });
        }


        private void UpdateUiEmptyData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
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


        private void UpdateUiToastStatus(string message)
        {
            RunOnUiThread(() =>
            {
                ShowMessage(message, ToastState.Success, Resource.Drawable.ico_toast_success, ToastLength.Long);
            });
        }
        #endregion


        #region Public functions
        public void SetViewMode()
        {
            mIsEditing = false;
            UpdateUiState();
        }


        public static EditOrderItemListFragment NewInstance(FeedOrderObjectData data)
        {
            EditOrderItemListFragment fragment = new EditOrderItemListFragment()
            {
                mData = data
            };
            Bundle args = new Bundle();

            fragment.Arguments = args;
            return fragment;
        }

        #endregion

        #region Android Activity Framework Events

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
            outState.PutString("Data", mController.SaveInstanceState(this.Data));
            if (mIsEditing && mDataCopy != null)
                outState.PutString("DataCopy", mController.SaveInstanceState(mDataCopy));
        }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<EditOrderItemListController>();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mListScrollX = savedInstanceState.GetInt("mListScrollX");
                mListScrollY = savedInstanceState.GetInt("mListScrollY");
                mEditScrollX = savedInstanceState.GetInt("mEditScrollX");
                mEditScrollY = savedInstanceState.GetInt("mEditScrollY");
                mIsDirty = savedInstanceState.GetBoolean("mIsDirty");
                mIsEditing = savedInstanceState.GetBoolean("mIsEditing");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
                Data = mController.RestoreInstanceState(savedInstanceState.GetString("Data"));
                string dataCopy = savedInstanceState.GetString("DataCopy");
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
            var view = inflater.Inflate(Resource.Layout.fragment_editorderitem_list, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.editorderitem_list_progressbar);
            mRecyclerViewList = view.FindViewById<RecyclerView>(Resource.Id.editorderitem_list_recyclerview_list);
            mRecyclerViewEdit = view.FindViewById<RecyclerView>(Resource.Id.editorderitem_list_recyclerview_edit);
            mLytEmpty = view.FindViewById<RelativeLayout>(Resource.Id.editorderitem_list_empty);
            TextView txtEmpty = view.FindViewById<TextView>(Resource.Id.editorderitem_list_empty_txt);
            txtEmpty.Text = SiloMngt.Core.Resources.SiloMngtStrings.FeedOrder_EmptyText;
            mLytTop = view.FindViewById<LinearLayout>(Resource.Id.editorderitem_list_layout_btn);
            mBtnAdd = view.FindViewById<MilezoButton>(Resource.Id.editorderitem_list_btnadd);
            mBtnAdd.Text = SiloMngt.Core.Resources.SiloMngtStrings.FeedOrder_AddButton;
            mBtnNext = view.FindViewById<MilezoButton>(Resource.Id.edit_order_btn_next);

            mListAdapter = new EditOrderItemListViewAdapter();
            mEditAdapter = new EditOrderItemListEditAdapter();

            mRecyclerViewList.SetAdapter(mListAdapter);
            mRecyclerViewList.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerViewList.OffsetChildrenHorizontal(mListScrollX);
            mRecyclerViewList.OffsetChildrenVertical(mListScrollY);
            mRecyclerViewList.AddItemDecoration(
                new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewList, mListAdapter);

            mRecyclerViewEdit.SetAdapter(mEditAdapter);
            mRecyclerViewEdit.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerViewEdit.OffsetChildrenHorizontal(mEditScrollX);
            mRecyclerViewEdit.OffsetChildrenVertical(mEditScrollY);
            mRecyclerViewEdit.AddItemDecoration(
                new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewEdit, mEditAdapter);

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
            mListener = context as IEditOrderListener;
        }


        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }


        public override async void OnResume()
        {
            base.OnResume();

            mBtnAdd.Click += BtnAdd_Click;
            mBtnNext.Click += BtnNext_Click;
            mListAdapter.ItemRowClicked += Adapter_ItemRowClicked;
            mEditAdapter.ItemRemoveClicked += Adapter_ItemRemoveClicked;

            IsLoading = true;

            MilezoEventArgs<FeedOrderObjectData> e = await mController.GetOrderItemListData(mData);
            HandleOnGetOrderItemInformation(e);

            IsLoading = false;

            UpdateUiMenuEdit();
            UpdateUiState();

            if (mIsEditing && mDataCopy != null)
            {
                mEditAdapter.Datas = mDataCopy;
                mEditAdapter.NotifyDataSetChanged();
            }
            else if (mIsEditing)
                UpdateUiEditData();
            else
                UpdateUiListData();
        }


        public override void OnPause()
        {
            base.OnPause();

            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            mBtnAdd.Click -= BtnAdd_Click;
            mBtnNext.Click -= BtnNext_Click;
            mListAdapter.ItemRowClicked -= Adapter_ItemRowClicked;
            mEditAdapter.ItemRemoveClicked -= Adapter_ItemRemoveClicked;

            HideSoftKeyboard(View);
        }


        public override void OnStop()
        {
            base.OnStop();

            mController.CancelAllRequests();
        }


        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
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
            if (!IsLoading)
            {
                int id = item.ItemId;
                if (id == global::Android.Resource.Id.Home)
                {
                    if (mIsEditing)
                    {
                        SetViewMode();
                        return true;
                    }
                }
                else if (mMenuEdit.ItemId == item.ItemId)
                {
                    mIsEditing = true;
                    UpdateUiState();
                    UpdateUiEditData();
                    return true;
                }
                else if (mMenuDone.ItemId == item.ItemId)
                {
                    mIsEditing = false;
                    SetData();
                    return true;
                }
                return base.OnOptionsItemSelected(item);
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Local functions

        private void SetData()
        {
            IsLoading = true;

            mData.OrderItemObjs = mDataCopy.OrderItemObjs;
            mData.PropertyList = mDataCopy.PropertyList;
            UpdateUiListData();
            UpdateUiState();
            UpdateUiMenuEdit();
            IsLoading = false;
        }

        #endregion


        #region Eventhandlers


        private void HandleOnGetOrderItemInformation(MilezoEventArgs<FeedOrderObjectData> e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case ResultState.Success:
                        mData = e.Data;
                        break;
                    case ResultState.Error:
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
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


        void BtnNext_Click(object sender, EventArgs e)
        {
            if (Data.OrderItemObjs.Count <= 0)
                CreateAndShowAlert(Strings.App_Error_Title, SiloMngt.Core.Resources.SiloMngtStrings.FeedOrder_MinimumOrderItemErrorMsg, Strings.App_OK);
            else
            {
                mListener?.EditConfirmOrder(Data);
            }
        }


        private void Adapter_ItemRowClicked(string orderItemId)
        {
            OrderItem orderItem = Data.OrderItemObjs.Find(o => o.Id == orderItemId);

            if (this.mListener != null && orderItem != null)
            {
                mListener.EditOrderItem(Data, orderItem);
            }
        }

        private void Adapter_ItemRemoveClicked(int position)
        {
            OrderItem orderItemObj = mDataCopy.OrderItemObjs[position];
            ComponentInfoProperty infoProp = mDataCopy.PropertyList[position] as ComponentInfoProperty;

            mDataCopy.OrderItemObjs.RemoveAt(position);
            mDataCopy.PropertyList.RemoveAt(position);

            mEditAdapter.NotifyItemRemoved(position);

            bool previousDirtyFlag = IsDirty;

            if (UIHelper.FindSuitableParent(View) != null)
            {
                mSnackbar = Snackbar.Make(View, string.Format(Strings.App_SnackBar_Deleted, infoProp.TitleInfo), Snackbar.LengthLong);
                mSnackbar.SetAction(Strings.App_SnackBar_Undo, (View sender) =>
                {
                    //If user undo the delete operation, the list will popup back.
                    if (IsResumed)
                    {
                        mDataCopy.OrderItemObjs.Insert(position, orderItemObj);
                        mDataCopy.PropertyList.Insert(position, infoProp);

                        mEditAdapter.NotifyItemInserted(position);

                        IsDirty = previousDirtyFlag;

                        mSnackbar = null;
                    }
                });
                mSnackbar.SetActionTextColor(global::Android.Support.V4.Content.ContextCompat.GetColor(Context, Resource.Color.textview_white_normal));

                TextView snackTxt = mSnackbar.View.FindViewById(Resource.Id.snackbar_text) as TextView;
                if (snackTxt != null)
                {
                    snackTxt.SetTextColor(new global::Android.Graphics.Color(global::Android.Support.V4.Content.ContextCompat.GetColor(Context, Resource.Color.textview_white_normal)));
                }
                mSnackbar.Show();
            } 

            IsDirty = true;
        }


        private void HandleUpdateOrderResult(MilezoEventArgs<FeedOrderObjectData> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    mListener?.ClosePage();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        #endregion
    }
}
