/*
 * Shows the list of silos with a view mode and an edit mode, each in its own RecyclerView. Every
 * OnResume reloads the data through SiloListController. Entering edit mode takes a copy of that
 * data from the controller. Drags and removals change only the copy, with undo by snackbar. Done
 * sends the copy's tracked changes back through the controller, and the copy becomes the shown
 * data once the save succeeds. Adapter and button handlers are attached in OnResume and detached
 * in OnPause, and the add and edit screens are started for a result that only triggers a toast.
 * SiloListViewAdapter binds the read-only rows and reports a clicked row by silo id.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Toast;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Add;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using MILEZO.MOB.UI.Widget;
using TextView = Android.Widget.TextView;
using MOB.Common.Data;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Edit;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.List
{
    internal class SiloListFragment : ActionBarFragment, IOnStartDragListener
    {
        #region Private

        /// <summary>
        /// OnActivityResult matches these request codes to pick the toast text.
        /// </summary>
        private static readonly int REQUEST_CODE_ADD_SILO = 201;
        private static readonly int REQUEST_CODE_EDIT_SILO = 202;

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerViewList;
        /// <summary>
        /// Second list, shown instead of the view list while editing, with drag and remove support.
        /// </summary>
        private RecyclerView mRecyclerViewEdit;
        private RelativeLayout mLytEmpty;
        private LinearLayout mLytTop;
        private MilezoButton mBtnAdd;
        private IMenuItem mMenuEdit, mMenuDone;
        /// <summary>
        /// Undo snackbar for the latest removal; OnPause dismisses it so an undo cannot run while
        /// the fragment is paused.
        /// </summary>
        private Snackbar mSnackbar;

        private SiloListViewAdapter mListAdapter;
        private SiloListEditAdapter mEditAdapter;

        /// <summary>
        /// Resolved from the app container in OnCreate and used for loading, copying, reordering
        /// and saving.
        /// </summary>
        private SiloListController mController;

        /// <summary>
        /// mIsDirty is true when the edit copy holds unsaved reorders or removals; it enables the
        /// Done item.
        /// </summary>
        private bool mIsLoading, mIsEditing, mIsDirty;
        private ItemTouchHelper mItemTouchHelper;

        #endregion

        internal static BaseFragment NewInstance()
        {
            return new SiloListFragment();
        }

        #region Private Properties

        /// <summary>
        /// Last data loaded from the controller; the view list binds directly to its Models.
        /// </summary>
        private SiloListData mData { get; set; }
        /// <summary>
        /// Working copy used in edit mode; a successful save turns it into mData, and Home discards
        /// it.
        /// </summary>
        private SiloListData mDataCopy { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// The UI is refreshed only when the value actually changes, so setting true twice shows
        /// the progress bar once.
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

        /// <summary>
        /// Unlike IsLoading, every set refreshes the menu, even when the value is unchanged.
        /// </summary>
        bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                mIsDirty = value;
                UpdateUiMenuEdit();
            }
        }

        public bool IsEditing
        {
            get { return mIsEditing; }
        }

        #endregion

        #region Ui Update

        /// <summary>
        /// Each UpdateUi method posts to the UI thread and does nothing unless the fragment is
        /// resumed, so calls made before OnResume have no effect.
        /// </summary>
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

        /// <summary>
        /// Edit is enabled only when at least one silo is loaded, so an empty list disables it.
        /// Done follows the dirty flag. Both items are null without the write permission, which is
        /// why they are checked.
        /// </summary>
        private void UpdateUiMenuEdit()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuEdit != null)
                    {
                        mMenuEdit.SetEnabled((mData != null) && (mData.Models != null) && (mData.Models.Count > 0));
                    }

                    if ((mMenuDone != null) && (mEditAdapter != null))
                    {
                        mMenuDone.SetEnabled(IsDirty);
                    }
                }
            });
        }

        /// <summary>
        /// Edit and Done swap visibility with the mode, and the Add button and its top layout are
        /// off while editing. With models, editing with three silos hides the view list and shows
        /// the edit list. With no models, the empty layout shows and both lists are hidden in
        /// either mode.
        /// </summary>
        private void UpdateUiState()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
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

                    if ((mData != null) && (mData.Models != null) && (mData.Models.Count > 0))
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
                }
            });
        }

        /// <summary>
        /// The adapter shares mData.Models rather than a copy, so later changes to mData need
        /// another call here to show.
        /// </summary>
        private void UpdateUiListData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mListAdapter != null)
                {
                    mListAdapter.Datas = mData.Models;
                    mListAdapter.NotifyDataSetChanged();
                }
            });
        }

        /// <summary>
        /// Each call asks the controller for a fresh copy of mData, which replaces any earlier copy
        /// and its unsaved edits. A null copy leaves the edit adapter as it was.
        /// </summary>
        private void UpdateUiEditData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mEditAdapter != null)
                {
                    mDataCopy = mController.GetDataCopy(mData);

                    if (mDataCopy != null)
                    {
                        mEditAdapter.Datas = mDataCopy.Models;
                        mEditAdapter.NotifyDataSetChanged();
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

        /// <summary>
        /// Leaves edit mode without sending the copy; the next Edit replaces it with a fresh copy.
        /// </summary>
        public void SetViewMode()
        {
            mIsEditing = false;
            UpdateUiState();
        }

        #endregion

        /// <summary>
        /// The edit copy itself is not saved, so a recreated fragment in edit mode starts from a
        /// new copy in OnResume.
        /// </summary>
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
        }

        /// <summary>
        /// IsLoading is restored through its property, so a change also requests a progress bar
        /// refresh; that refresh is skipped because the fragment is not resumed yet.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBarTitle = MainStrings.SiloList_Title;

            mController = AppState.Instance.Container.GetInstance<SiloListController>();

            if (savedInstanceState != null)
            {
                mListScrollX = savedInstanceState.GetInt("mListScrollX");
                mListScrollY = savedInstanceState.GetInt("mListScrollY");
                mEditScrollX = savedInstanceState.GetInt("mEditScrollX");
                mEditScrollY = savedInstanceState.GetInt("mEditScrollY");
                mIsDirty = savedInstanceState.GetBoolean("mIsDirty");
                mIsEditing = savedInstanceState.GetBoolean("mIsEditing");
                IsLoading = savedInstanceState.GetBoolean("IsLoading");
            }
            else
            {
                mIsEditing = false;
            }
        }

        /// <summary>
        /// Both lists get a vertical LinearLayoutManager, the same divider and any restored
        /// offsets. Drag support is attached only to the edit list. The options menu and the Add
        /// button exist only with the WRITE_LOCATION permission.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_silo_list, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.silo_list_progressbar);

            mRecyclerViewList = view.FindViewById<RecyclerView>(Resource.Id.silo_list_recyclerview_list);
            mRecyclerViewEdit = view.FindViewById<RecyclerView>(Resource.Id.silo_list_recyclerview_edit);
            mLytEmpty = view.FindViewById<RelativeLayout>(Resource.Id.silo_list_empty);
            TextView txtEmpty = view.FindViewById<TextView>(Resource.Id.silo_list_empty_txt);
            txtEmpty.Text = MainStrings.SiloList_EmptyText;

            mLytTop = view.FindViewById<LinearLayout>(Resource.Id.silo_list_layout_btn);
            mBtnAdd = view.FindViewById<MilezoButton>(Resource.Id.silo_list_btnadd);
            mBtnAdd.Text = MainStrings.SiloList_AddButton;

            mListAdapter = new SiloListViewAdapter();
            mEditAdapter = new SiloListEditAdapter();

            mRecyclerViewList.SetAdapter(mListAdapter);
            mRecyclerViewList.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            // Offsets start at -1 and are replaced only by values restored in OnCreate.
            mRecyclerViewList.OffsetChildrenHorizontal(mListScrollX);
            mRecyclerViewList.OffsetChildrenVertical(mListScrollY);
            mRecyclerViewList.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewList, mListAdapter);

            mRecyclerViewEdit.SetAdapter(mEditAdapter);
            mRecyclerViewEdit.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            mRecyclerViewEdit.OffsetChildrenHorizontal(mEditScrollX);
            mRecyclerViewEdit.OffsetChildrenVertical(mEditScrollY);
            mRecyclerViewEdit.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewEdit, mEditAdapter);

            // The callback wraps the edit adapter. Drags are started explicitly through
            // OnStartDrag when a row's reorder handle reports a start.
            SimpleItemTouchHelperCallback callback = new SimpleItemTouchHelperCallback(mEditAdapter);
            mItemTouchHelper = new ItemTouchHelper(callback);
            mItemTouchHelper.AttachToRecyclerView(mRecyclerViewEdit);

            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION);

            mBtnAdd.Visibility = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION) ? ViewStates.Visible : ViewStates.Gone;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Async void: handlers are attached first, then the data is reloaded on every resume,
        /// including a return from the add or edit screen, before the menu, mode and list are
        /// refreshed.
        /// </summary>
        public async override void OnResume()
        {
            base.OnResume();

            mBtnAdd.Click += BtnAdd_Click;
            mListAdapter.ItemRowClicked += Adapter_ItemRowClicked;
            mEditAdapter.ItemStartReorder += Adapter_ItemStartReorder;
            mEditAdapter.ItemEndReorder += Adapter_ItemEndReorder;
            mEditAdapter.ItemRemoveClicked += Adapter_ItemRemoveClicked;
            mEditAdapter.ItemMoved += Adapter_ItemMoved;

            // While loading, the Add button, row clicks and menu items are ignored.
            IsLoading = true;

            // The result goes through HandleGetData, which keeps the previous mData unless the
            // state is Ok.
            MilezoEventArgs<SiloListData> resultPlugins = await mController.GetData();
            HandleGetData(resultPlugins);
            IsLoading = false;

            UpdateUiMenuEdit();
            UpdateUiState();
            // The edit adapter is rebound to the existing copy when there is one, so earlier
            // reorders and removals survive a pause; a recreated fragment takes a new copy.
            if (mIsEditing)
            {
                if (mDataCopy != null)
                {
                    mEditAdapter.Datas = mDataCopy.Models;
                    mEditAdapter.NotifyDataSetChanged();
                }
                else
                {
                    // A fresh copy has no changes yet, so Done starts disabled.
                    IsDirty = false;
                    UpdateUiEditData();
                }
            }
            else
            {
                // In view mode only the list adapter is rebound to the reloaded mData.
                UpdateUiListData();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            // These removals must mirror the subscriptions in OnResume; otherwise each resume
            // would add another handler and fire events twice.
            mBtnAdd.Click -= BtnAdd_Click;
            mListAdapter.ItemRowClicked -= Adapter_ItemRowClicked;
            mEditAdapter.ItemStartReorder -= Adapter_ItemStartReorder;
            mEditAdapter.ItemEndReorder -= Adapter_ItemEndReorder;
            mEditAdapter.ItemRemoveClicked -= Adapter_ItemRemoveClicked;
            mEditAdapter.ItemMoved -= Adapter_ItemMoved;
            HideSoftKeyboard(this.View);
        }

        /// <summary>
        /// Only Ok results show a toast; the list itself is refreshed by the reload in OnResume.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == (int)Result.Ok)
            {
                if (requestCode == REQUEST_CODE_ADD_SILO)
                {
                    UpdateUiToastStatus(MainStrings.SiloList_SiloAdded);
                }
                else if (requestCode == REQUEST_CODE_EDIT_SILO)
                {
                    UpdateUiToastStatus(MainStrings.SiloList_SiloUpdated);
                }
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            // Pending controller requests are cancelled; a load that ends as Cancelled leaves
            // mData unchanged.
            mController.CancelAllRequests();
        }

        #region Options Menu

        /// <summary>
        /// Without the permission no menu is inflated and mMenuEdit and mMenuDone stay null.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION))
            {
                inflater.Inflate(Resource.Menu.menu_silo_list, menu);

                mMenuEdit = menu.FindItem(Resource.Id.silo_list_menu_edit);
                mMenuEdit.SetTitle(Strings.App_Edit);

                mMenuDone = menu.FindItem(Resource.Id.silo_list_menu_save);
                mMenuDone.SetTitle(Strings.App_Done);

                UpdateUiMenuEdit();
                UpdateUiState();
            }
        }

        /// <summary>
        /// While loading, every item, Home included, is consumed without action. Home in edit mode
        /// returns to view mode without saving, and otherwise goes to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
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
                else if (mMenuEdit.ItemId == item.ItemId)
                {
                    // Switching the mode first and then taking the copy makes the edit list show
                    // the current mData.
                    mIsEditing = true;
                    UpdateUiState();
                    UpdateUiEditData();

                    return true;
                }
                else if (mMenuDone.ItemId == item.ItemId)
                {
                    // mIsEditing is cleared before the save, but the visible mode is refreshed
                    // only when HandleUpdateSilo gets Ok.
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

        /// <summary>
        /// Sends the copy's CrudObjDatas, which hold the objects and their statuses after reorders
        /// and deletions, rather than the row models.
        /// </summary>
        async void SetData()
        {
            IsLoading = true;
            var result = await mController.SetData(mDataCopy.CrudObjDatas);
            HandleUpdateSilo(result);

            IsLoading = false;
        }

        #endregion

        #region Handle Result

        /// <summary>
        /// Ok replaces mData. Cancelled keeps the old data silently, and Error keeps it and shows
        /// the message in an alert.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<SiloListData> e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case ResultState.Ok:
                        mData = e.Data;
                        break;
                    case ResultState.Cancelled:
                        break;
                    case ResultState.Error:
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                        break;
                }
            });
        }

        /// <summary>
        /// On Ok the saved copy becomes mData, so the view list shows the new order without another
        /// load. Error and Cancelled are only logged, and the copy and edit list stay as they were.
        /// </summary>
        private void HandleUpdateSilo(MilezoEventArgs result)
        {
            switch (result.State)
            {
                case ResultState.Ok:
                    mData = mDataCopy;
                    UpdateUiListData();
                    UpdateUiState();
                    UpdateUiMenuEdit();
                    UpdateUiToastStatus(MainStrings.SiloList_SilosEdited);
                    break;
                case ResultState.Error:
                    D.LogW("Update farm error");
                    break;
                case ResultState.Cancelled:
                    D.LogW("Update farm cancelled");
                    break;
            }
        }

        #endregion

        #region UI Event

        /// <summary>
        /// The controller decides from the current silo count whether another silo may be added. Ok
        /// opens the add screen, Error shows its message, and any other state does nothing.
        /// </summary>
        void BtnAdd_Click(object sender, EventArgs e)
        {
            if (!IsLoading && mData != null)
            {
                MilezoEventArgs result = mController.CheckAddSilo(mData.Models.Count);

                if (result.State == ResultState.Ok)
                {
                    Intent intent = new Intent(this.Activity, typeof(SiloAddActivity));
                    this.StartActivityForResult(intent, REQUEST_CODE_ADD_SILO);
                }
                else if (result.State == ResultState.Error)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK);
                }
            }
        }

        /// <summary>
        /// The clicked silo's id reaches SiloEditActivity through its BUNDLE_SILO_ID extra.
        /// </summary>
        void Adapter_ItemRowClicked(string id)
        {
            if (!IsLoading)
            {
                Intent intent = new Intent(this.Activity, typeof(SiloEditActivity));
                intent.PutExtra(SiloEditActivity.BUNDLE_SILO_ID, id);
                this.StartActivityForResult(intent, REQUEST_CODE_EDIT_SILO);
            }
        }

        /// <summary>
        /// Called when a row's reorder handle is touched; it hands the holder to the
        /// ItemTouchHelper.
        /// </summary>
        void Adapter_ItemStartReorder(SiloListEditAdapter.ItemHolder viewHolder, int position)
        {
            OnStartDrag(viewHolder);
        }

        void Adapter_ItemEndReorder(int position)
        {
            // Noticed crash when moving last index -1 item to 0, 
            // position would be -1 at that moment it reset order panel, so -1 position need to avoid it.
            if (position < 0)
            {
                return;
            }

            IsDirty = true;
        }

        /// <summary>
        /// A silo with IsBFNIntegrated set is removed only after the user confirms with Yes; other
        /// silos are removed at once. The handler captures the position as it was at click time.
        /// </summary>
        void Adapter_ItemRemoveClicked(int position)
        {
            if (mDataCopy.Models[position].IsBFNIntegrated)
            {
                EventHandler<Android.Content.DialogClickEventArgs> removeClickedHandler = (s, e) =>
                {
                    RemoveItem(position);
                };
                CreateAndShowAlert(Strings.App_Confirmation, string.Format(MainStrings.FarmWizard_BFNConnect_DeleteMsg, mDataCopy.Models[position].Name), Strings.App_Yes, removeClickedHandler, Strings.App_No);
            }
            else
            {
                RemoveItem(position);
            }
        }

        /// <summary>
        /// Models and CrudObjDatas.Objects are parallel lists, so both are changed at the same
        /// index. The model, the silo and its status are kept so that undo can put all three back
        /// at that index.
        /// </summary>
        void RemoveItem(int position)
        {
            SiloListSiloModel siloModel = mDataCopy.Models[position];
            Silo silo = mDataCopy.CrudObjDatas.Objects[position];
            // The status is looked up by silo id; when no entry exists, FirstOrDefault yields the
            // default ObjStatus.
            ObjStatus siloStatus = mDataCopy.CrudObjDatas.ObjStatus.Where(p => p.Key == silo.Id).Select(t => t.Value).FirstOrDefault();
            mDataCopy.Models.RemoveAt(position);
            mDataCopy.CrudObjDatas.Delete(position);
            mEditAdapter.NotifyItemRemoved(position);

            // Undo restores the dirty flag from before this removal. Removing from a clean copy
            // and then undoing disables Done again.
            bool previousDirtyFlag = IsDirty;

            // When no suitable parent view is found, no snackbar is shown and the removal cannot
            // be undone.
            if (UIHelper.FindSuitableParent(this.View) != null)
            {
                mSnackbar = Snackbar.Make(this.View, string.Format(Strings.App_SnackBar_Deleted, silo.Name), Snackbar.LengthLong);
                mSnackbar.SetAction(Strings.App_SnackBar_Undo, (sender) =>
                {
                    // An undo arriving while the fragment is not resumed is ignored and the
                    // removal stays.
                    if(IsResumed)
                    {
                        mDataCopy.Models.Insert(position, siloModel);
                        mDataCopy.CrudObjDatas.UndoDelete(position, silo, siloStatus);
                        mEditAdapter.NotifyItemInserted(position);
                        this.IsDirty = previousDirtyFlag;

                        mSnackbar = null;
                    }
                });
                mSnackbar.SetActionTextColor(ContextCompat.GetColor(this.Context, Resource.Color.textview_white_normal));
                TextView tv = (TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);

                if (tv != null)
                {
                    tv.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(this.Context, Resource.Color.textview_white_normal)));

                }
                mSnackbar.Show();
            }

            // Set after the snackbar so Done is enabled whether or not undo is offered.
            IsDirty = true;
        }

        /// <summary>
        /// Swaps the two rows in the copy's Models. Moving from 1 to 2 in [A, B, C] gives [A, C,
        /// B]. The controller reorders CrudObjDatas with the same positions so both lists stay
        /// aligned by index.
        /// </summary>
        void Adapter_ItemMoved(int fromPosition, int toPosition)
        {
            SiloListSiloModel o = mDataCopy.Models[fromPosition];
            SiloListSiloModel temp = mDataCopy.Models[toPosition];

            mDataCopy.Models[fromPosition] = temp;
            mDataCopy.Models[toPosition] = o;

            mController.ReorderData(mDataCopy.CrudObjDatas, fromPosition, toPosition);
            mEditAdapter.NotifyItemMoved(fromPosition, toPosition);
        }

        #endregion

        #region Item Drag

        /// <summary>
        /// Only holders implementing IItemTouchHelperViewHolder can be dragged; others are ignored.
        /// </summary>
        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            if (viewHolder is IItemTouchHelperViewHolder)
            {
                mItemTouchHelper.StartDrag(viewHolder);
            }
        }

        #endregion

        #region Recycler View Wrap Content Size

        /// <summary>
        /// -1 is the default offset for a fresh fragment; OnCreate replaces it with the saved
        /// values when the fragment is recreated.
        /// </summary>
        int mListScrollX = -1;
        int mListScrollY = -1;

        int mEditScrollX = -1;
        int mEditScrollY = -1;

        #endregion
    }

    /// <summary>
    /// Read-only list adapter with a single view type that raises ItemRowClicked with the id of the
    /// tapped silo.
    /// </summary>
    internal class SiloListViewAdapter : RecyclerView.Adapter
    {
        public List<SiloListSiloModel> Datas { get; set; }

        public event Action<string> ItemRowClicked;

        public override int GetItemViewType(int position)
        {
            return 0;
        }

        /// <summary>
        /// A null Datas, before the first load, shows as an empty list.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                    return Datas.Count;
                else
                    return 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            SiloListSiloModel model = Datas[position];

            ItemHolder itemHolder = holder as ItemHolder;
            itemHolder.TxtSiloName.Text = model.Name;

            itemHolder.TxtTotalConnection.Text = model.ConnectionCount;
            // The content description uses the row position, so the third row gets
            // "silo_list_view_silo_2".
            itemHolder.ItemView.ContentDescription = string.Format("silo_list_view_silo_{0}", position);
        }

        public override RecyclerView.ViewHolder
            OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.fragment_silo_list_view_row, parent, false);
            ItemHolder itemViewHolder = new ItemHolder(view, RowView_Clicked);

            return itemViewHolder;
        }

        /// <summary>
        /// NoPosition comes from a holder that is no longer bound to a row, so such a click is
        /// dropped; otherwise the id is read from the current Datas.
        /// </summary>
        void RowView_Clicked(int position)
        {
            if (position == RecyclerView.NoPosition)
            {
                return;
            }

            ItemRowClicked?.Invoke(Datas[position].Id);
        }

        class ItemHolder : RecyclerView.ViewHolder
        {
            public MILEZO.MOB.UI.Widget.TextView TxtSiloName { get; private set; }
            public MILEZO.MOB.UI.Widget.TextView TxtTotalConnection { get; private set; }

            public ImageView RightImage { get; private set; }

            public ItemHolder(View view, Action<int> rowViewClicked) : base(view)
            {

                TxtSiloName = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.silo_list_view_row_text1);
                TxtTotalConnection = view.FindViewById<MILEZO.MOB.UI.Widget.TextView>(Resource.Id.silo_list_view_row_text2);
                RightImage = view.FindViewById<ImageView>(Resource.Id.silo_list_view_row_imgright);

                // AdapterPosition is read at click time, so the click reports the row's current
                // position and not the one it had when the holder was created.
                view.Click += (sender, e) => { rowViewClicked(this.AdapterPosition); };
            }
        }
    }
}
