/*
 * Shows a list of houses in a read-only list and an edit list, and the Edit and Done menu items
 * switch between them. Each time the fragment resumes, it loads data through the controller into
 * mData. Entering edit mode asks the controller for a copy, mDataCopy, which the edit adapter
 * shows and which reorder and remove change. Done sends the copy's CRUD data to the controller: on
 * success the copy becomes mData, and on error edit mode returns. Adding or editing a single house
 * opens another activity for a result, and a toast reports success. Adapter and button handlers
 * are attached in OnResume and detached in OnPause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using MILEZO.MOB.UI;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using Android.Content;
using MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Add;
using MILEZO.MOB.Plugins.Main.UI.Setup.Houses.Edit;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Core.Resources;
using Android.Widget;
using MOB.Common.Util;
using MOB.Common.Data;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
using Android.Support.V7.Widget.Helper;
using MILEZO.Shared.Core.Enums;
using Android.Graphics;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Common.Toast;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Core.ResourcesData;
using Android.Support.V4.Content;
using Android.Support.Design.Widget;
using TextView = Android.Widget.TextView;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Houses.List
{
	/// <summary>
	/// Implements IOnStartDragListener so a drag started from an edit row is passed to the
	/// ItemTouchHelper attached to the edit list.
	/// </summary>
	internal class HouseListFragment : ActionBarFragment, IOnStartDragListener
	{
		private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerViewList;
        private RecyclerView mRecyclerViewEdit;
        private RelativeLayout mLytEmpty;

        private LinearLayout mLytTop;
        private MilezoButton mBtnAdd;

        private IMenuItem mMenuEdit;
        private IMenuItem mMenuDone;

        /// <summary>
        /// Snackbar offering undo for the last removal; it is cleared when its undo runs and is
        /// dismissed and cleared in OnPause.
        /// </summary>
        private Snackbar mSnackbar;

        private HouseListViewAdapter mListAdapter;
        private HouseListEditAdapter mEditAdapter;

        /// <summary>
        /// Resolved from the app container in OnCreate; it loads, copies, reorders and saves the
        /// house data.
        /// </summary>
        private HouseListController mController;

        private bool mIsLoading;
        private bool mIsEditing;
        /// <summary>
        /// True once the working copy has been changed by a completed reorder or a removal; it
        /// decides whether Done is enabled.
        /// </summary>
        private bool mIsDirty;

        private ItemTouchHelper mItemTouchHelper;

        internal static BaseFragment NewInstance()
        {
            return new HouseListFragment();
        }

        /// <summary>
        /// Last data loaded or saved successfully, shown by the list adapter; it stays null until a
        /// load returns Ok.
        /// </summary>
        private HouseListData mData { get; set; }
        /// <summary>
        /// Working copy that edit mode changes; it is taken from mData again each time
        /// UpdateUiEditData runs.
        /// </summary>
        private HouseListData mDataCopy { get; set; }

        /// <summary>
        /// Offsets start at -1, go through the saved-instance bundle, and are applied to the
        /// recycler views' children when the view is created.
        /// </summary>
        private int mListScrollX = -1;
        private int mListScrollY = -1;
        private int mEditScrollX = -1;
        private int mEditScrollY = -1;

        /// <summary>
        /// Matched in OnActivityResult to pick which success toast to show.
        /// </summary>
        private static readonly int REQUEST_CODE_ADD_HOUSE = 101;
        private static readonly int REQUEST_CODE_EDIT_HOUSE = 102;

        /// <summary>
        /// The setter refreshes the progress bar only when the value changes, so setting true twice
        /// triggers one refresh.
        /// </summary>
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

        /// <summary>
        /// Unlike IsLoading, every assignment refreshes the menu, even when the value is unchanged.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                return mIsDirty;
            }

            set
            {
                mIsDirty = value;
                UpdateUiMenuEdit();
            }
        }

        public bool IsEditing { get { return mIsEditing; } }

        #region BaseMethods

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
        /// A restored IsLoading goes through the property setter, while the other flags are written
        /// straight to their fields.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<HouseListController>();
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
            }
            else
			{
                // With no saved state, the fragment always starts in list mode.
                mIsEditing = false;
            }
		}

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            var view = inflater.Inflate(Resource.Layout.fragment_house_list, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_list_progressbar);
            mRecyclerViewList = view.FindViewById<RecyclerView>(Resource.Id.house_list_recyclerview_list);
            mRecyclerViewEdit = view.FindViewById<RecyclerView>(Resource.Id.house_list_recyclerview_edit);
            mLytEmpty = view.FindViewById<RelativeLayout>(Resource.Id.house_list_empty);

            // The empty-state text view gets its text from code, not from the layout.
            var txtLocationName = view.FindViewById<TextView>(Resource.Id.house_list_empty_txt);
            txtLocationName.Text = MainStrings.HouseList_EmptyText;

            mLytTop = view.FindViewById<LinearLayout>(Resource.Id.house_list_layout_btn);
            mBtnAdd = view.FindViewById<MilezoButton>(Resource.Id.house_list_btnadd);
            mBtnAdd.Text = MainStrings.HouseList_AddButton;


            mListAdapter = new HouseListViewAdapter();
            mEditAdapter = new HouseListEditAdapter();

            // List
            mRecyclerViewList.SetAdapter(mListAdapter);
            mRecyclerViewList.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerViewList.OffsetChildrenHorizontal(mListScrollX);
            mRecyclerViewList.OffsetChildrenVertical(mListScrollY);
            mRecyclerViewList.AddItemDecoration(
                new MILEZODividerItemDecoration(
                    Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // The list and edit recycler views get the same setup, and each has its own adapter
            // and stored offsets.
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewList, mListAdapter);

            // Edit
            mRecyclerViewEdit.SetAdapter(mEditAdapter);
            mRecyclerViewEdit.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerViewEdit.OffsetChildrenHorizontal(mEditScrollX);
            mRecyclerViewEdit.OffsetChildrenVertical(mEditScrollY);
            mRecyclerViewEdit.AddItemDecoration(
                new MILEZODividerItemDecoration(
                    Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewEdit, mEditAdapter);

            // Gestures are attached only to the edit list, and the callback reports them to the
            // edit adapter.
            var callback = new SimpleItemTouchHelperCallback(mEditAdapter);
            mItemTouchHelper = new ItemTouchHelper(callback);
            mItemTouchHelper.AttachToRecyclerView(mRecyclerViewEdit);

            // Both the options menu and the Add button depend on write-location permission.
            // OnCreateOptionsMenu also checks the controller's own permission flag.
            HasOptionsMenu = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION);
            mBtnAdd.Visibility = MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION)
                ? ViewStates.Visible : ViewStates.Gone;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Handlers are attached before the load, so clicks during loading reach handlers that
        /// check IsLoading and ignore them. Data is reloaded on every resume, including after
        /// returning from the add or edit activity.
        /// </summary>
        public async override void OnResume()
        {
            base.OnResume();

            mBtnAdd.Click += BtnAdd_Click;
            mListAdapter.ItemRowClicked += Adapter_ItemRowClicked;

            mEditAdapter.ItemStartReorder += Adapter_ItemRowStartReorder;
            mEditAdapter.ItemEndReorder += Adapter_ItemRowEndReorder;
            mEditAdapter.ItemRemoveClicked += Adapter_ItemRemoveClicked;
            mEditAdapter.ItemMoved += Adapter_ItemMoved;

            IsLoading = true;
            var result = await mController.GetData();
            HandleOnGetHouseInformation(result);
            IsLoading = false;

            UpdateUiMenuEdit();
            UpdateUiState();

            // In edit mode a fresh copy of the reloaded data replaces the working copy, so edits
            // made before the pause are not carried over.
            if (mIsEditing)
            {
                UpdateUiEditData();
            }
            else
            {
                UpdateUiListData();
            }
        }

        /// <summary>
        /// Detaching here mirrors the attaching in OnResume; without it each resume would add a
        /// second subscription and handlers would run twice.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            // Dismissing the snackbar here means its undo cannot act after the fragment has left
            // the screen.
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            mBtnAdd.Click -= BtnAdd_Click;
            mListAdapter.ItemRowClicked -= Adapter_ItemRowClicked;

            mEditAdapter.ItemStartReorder -= Adapter_ItemRowStartReorder;
            mEditAdapter.ItemEndReorder -= Adapter_ItemRowEndReorder;
            mEditAdapter.ItemRemoveClicked -= Adapter_ItemRemoveClicked;
            mEditAdapter.ItemMoved -= Adapter_ItemMoved;

            HideSoftKeyboard(View);
        }

        public override void OnStop()
        {
            base.OnStop();
            // Pending controller requests are cancelled. The result handlers only log or skip a
            // Cancelled result.
            mController.CancelAllRequests();
        }

        /// <summary>
        /// A toast appears only for an Ok result. The list itself is refreshed by the reload in
        /// OnResume.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == (int)Android.App.Result.Ok)
            {
                if (requestCode == REQUEST_CODE_ADD_HOUSE)
                {
                    UpdateUiToastStatus(MainStrings.HouseList_HouseAdded);
                }
                else if (requestCode == REQUEST_CODE_EDIT_HOUSE)
                {
                    UpdateUiToastStatus(MainStrings.HouseList_HouseUpdated);
                }
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without permission, mMenuEdit and mMenuDone stay null, which is why the UI update
            // methods check them for null.
            if (mController.HasWritePermission)
            {
                inflater.Inflate(Resource.Menu.menu_house_list, menu);

                mMenuEdit = menu.FindItem(Resource.Id.house_list_menu_edit);
                mMenuEdit.SetTitle(Strings.App_Edit);

                mMenuDone = menu.FindItem(Resource.Id.house_list_menu_save);
                mMenuDone.SetTitle(Strings.App_Done);

                UpdateUiMenuEdit();
                UpdateUiState();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // While loading, every menu selection is consumed and nothing happens.
            if (!IsLoading)
            {
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    // Home in edit mode leaves edit mode without saving; the working copy is
                    // dropped, because the next Edit makes a new one. Outside edit mode Home goes
                    // to the base class.
                    if (mIsEditing)
                    {
                        SetViewMode();
                        return true;
                    }
                }
                else if (mMenuEdit.ItemId == item.ItemId)
                {
                    // Entering edit mode builds a new working copy from mData before the edit list
                    // is shown.
                    mIsEditing = true;
                    UpdateUiState();
                    UpdateUiEditData();

                    return true;
                }
                else if (mMenuDone.ItemId == item.ItemId)
                {
                    // Edit mode is left before the save finishes; on error it is entered again with
                    // the working copy kept.
                    mIsEditing = false;
                    SetData();

                    return true;
                }

                return base.OnOptionsItemSelected(item);
            }

            return true;
        }
        #endregion

        #region UpdateUIMetods

        /// <summary>
        /// Each UpdateUi method posts its work to the UI thread and does nothing unless the
        /// fragment is resumed; OnResume calls them again after loading.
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

        private void UpdateUiMenuEdit()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuEdit != null)
                    {
                        // Edit is enabled only when at least one house is loaded.
                        mMenuEdit.SetEnabled(mData != null && mData.Models != null && mData.Models.Count > 0);
                    }

                    if (mMenuDone != null && mEditAdapter != null)
                    {
                        // Done is enabled only after the working copy has changed.
                        mMenuDone.SetEnabled(IsDirty);
                    }
                }
            });
        }

        /// <summary>
        /// Picks which menu item and which list is visible and hides the Add area in edit mode.
        /// With no houses, only the empty layout shows in either mode.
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

                    if (mData != null && mData.Models != null && mData.Models.Count > 0)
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

        private void UpdateUiListData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mListAdapter != null && mData != null)
                    {
                        mListAdapter.Datas = mData.Models;
                        mListAdapter.NotifyDataSetChanged();
                    }
                }
            });
        }

        /// <summary>
        /// Every call replaces mDataCopy with a new controller copy of mData. If the copy is null,
        /// the adapter keeps its previous rows.
        /// </summary>
        private void UpdateUiEditData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mEditAdapter != null)
                    {
                        mDataCopy = mController.GetDataCopy(mData);
                        if (mDataCopy != null)
                        {
                            mEditAdapter.Datas = mDataCopy.Models;
                            mEditAdapter.NotifyDataSetChanged();
                        }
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
                    if (mData.Models != null && mData.Models.Count > 0)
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

        #region Set View

        /// <summary>
        /// Switches back to list mode without touching mData, mDataCopy or the dirty flag.
        /// </summary>
        public void SetViewMode()
        {
            mIsEditing = false;
            UpdateUiState();
        }
        #endregion

        #region Set Data

        /// <summary>
        /// Sends the working copy's CRUD data and shows progress meanwhile; IsLoading also makes
        /// menu, Add and row clicks do nothing until the result is handled.
        /// </summary>
        private async void SetData()
        {
            IsLoading = true;
            var result = await mController.SetData(mDataCopy.CrudObjDatas);
            HandleUpdateHouse(result);
            IsLoading = false;
        }
        #endregion

        #region Event handler

        /// <summary>
        /// On Error an alert shows the message and mData keeps its previous value; on Cancelled
        /// nothing changes.
        /// </summary>
        private void HandleOnGetHouseInformation(MilezoEventArgs<HouseListData> e)
        {
            RunOnUiThread(() =>
            {
                switch (e.State)
                {
                    case ResultState.Cancelled:
                        break;

                    case ResultState.Error:

                        CreateAndShowAlert(
                            Strings.App_Error_Title,
                            e.ErrData.Message,
                            Strings.App_OK, null,
                            null, null,
                            null, null, null);
                        break;

                    case ResultState.Ok:
                        mData = e.Data;
                        break;
                }
            });
        }

        /// <summary>
        /// Runs on the thread that resumes after the await. Only the alert is posted explicitly,
        /// because the UpdateUi methods post their own work.
        /// </summary>
        private void HandleUpdateHouse(MilezoEventArgs result)
        {
            switch (result.State)
            {
                case ResultState.Cancelled:
                    D.LogW("Update house cancelled");
                    break;

                case ResultState.Error:
                    D.LogW("Update house error");
                    // UpdateUiEditData is not called here, so the edit adapter keeps showing the
                    // changed copy and the user can try Done again.
                    mIsEditing = true;
                    RunOnUiThread(() =>
                    {
                        CreateAndShowAlert(
                            Strings.App_Error_Title,
                            result.ErrData.Message,
                            Strings.App_OK, null,
                            null, null,
                            null, null, null);
                    });
                    UpdateUiState();
                    break;

                case ResultState.Ok:
                    // The saved copy becomes the displayed data itself, and the next Edit gets a
                    // new copy from the controller.
                    mData = mDataCopy;
                    UpdateUiListData();
                    UpdateUiState();
                    UpdateUiMenuEdit();
                    UpdateUiToastStatus(MainStrings.HouseList_HousesEdited);
                    break;
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                // The controller decides from the current house count whether another may be
                // added, passing 0 when nothing is loaded. For example, with 3 houses loaded it
                // receives 3.
                var result = mController.CheckAddHouse(mData != null && mData.Models != null ? mData.Models.Count : 0);

                // Any state other than Ok or Error does nothing.
                if (result.State == ResultState.Ok)
                {
                    Intent intent = new Intent(Activity, typeof(HouseAddActivity));
                    StartActivityForResult(intent, REQUEST_CODE_ADD_HOUSE);
                }
                else if (result.State == ResultState.Error)
                {
                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        result.ErrData.Message,
                        Strings.App_OK, null,
                        null, null,
                        null, null, null);
                }
            }
        }

        /// <summary>
        /// Opens the edit activity for the clicked house, identified by its id in the intent
        /// extras.
        /// </summary>
        private void Adapter_ItemRowClicked(string id)
        {
            if (!IsLoading)
            {
                Intent intent = new Intent(Activity, typeof(HouseEditActivity));
                intent.PutExtra(HouseEditActivity.BUNDLE_HOUSE_ID, id);
                StartActivityForResult(intent, REQUEST_CODE_EDIT_HOUSE);
            }
        }

        private void Adapter_ItemRowStartReorder(HouseListEditAdapter.ItemHolder viewHolder, int position)
        {
            OnStartDrag(viewHolder);
        }

        private void Adapter_ItemRowEndReorder(int position)
        {
            // A negative position means the drag did not end on a row, so the data is not marked
            // dirty.
            if (position < 0) return;
            IsDirty = true;
        }

        private void Adapter_ItemRemoveClicked(int position)
        {
            var model = mDataCopy.Models[position];

            // Houses with this flag need a Yes on a confirmation dialog before removal; No closes
            // it and leaves the row.
            if (model.IsBFNIntegrated)
            {
                EventHandler<Android.Content.DialogClickEventArgs> handler = (s, e) =>
                {
                    RemoveItem(position);
                };

                CreateAndShowAlert(
                    Strings.App_Confirmation,
                    string.Format(MainStrings.FarmWizard_BFNConnect_DeleteMsg, model.Name),
                    Strings.App_Yes,
                    handler,
                    Strings.App_No, null,
                    null, null, null);
            }
            else
            {
                RemoveItem(position);
            }
        }

        /// <summary>
        /// Captures the row model, the CRUD object at the same position and that object's status,
        /// looked up by Id, before deleting. Undo can then put all three back at the same position.
        /// Models and CrudObjDatas.Objects are indexed together.
        /// </summary>
        private void RemoveItem(int position)
        {
            var houseModel = mDataCopy.Models[position];
            var house = mDataCopy.CrudObjDatas.Objects[position];
            var houseStatus = mDataCopy.CrudObjDatas.ObjStatus.Where(p => p.Key == house.Id).Select(t => t.Value).FirstOrDefault();
            
            mDataCopy.Models.RemoveAt(position);
            mDataCopy.CrudObjDatas.Delete(position);
            mEditAdapter.NotifyItemRemoved(position);

            // Captured before the removal marks the copy dirty, so undo restores the earlier
            // state. For example, removing the first house when clean and then undoing leaves Done
            // disabled again.
            var previousDirtyFlag = IsDirty;

            // Without a suitable parent view no snackbar is shown, and the removal has no undo.
            if (UIHelper.FindSuitableParent(View) != null)
            {
                mSnackbar = Snackbar.Make(View, string.Format(Strings.App_SnackBar_Deleted, house.Name), Snackbar.LengthLong);
                mSnackbar.SetAction(Strings.App_SnackBar_Undo, sender =>
                {
                    // Undo is ignored after a pause or once edit mode is left, because the working
                    // copy may already be replaced or saved.
                    if (IsResumed && mIsEditing)
                    {
                        mDataCopy.Models.Insert(position, houseModel);
                        mDataCopy.CrudObjDatas.UndoDelete(position, house, houseStatus);
                        mEditAdapter.NotifyItemInserted(position);
                        IsDirty = previousDirtyFlag;

                        mSnackbar = null;
                    }
                });

                mSnackbar.SetActionTextColor(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal));
                TextView actionTextView = (TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);
                // The snackbar text is recoloured only when the view is found by that id.
                if (actionTextView != null) actionTextView.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal)));
                mSnackbar.Show();
            }

            IsDirty = true;
        }

        /// <summary>
        /// Swaps the two rows in Models rather than shifting the rows between them; for example,
        /// from 2 to 3 exchanges entries 2 and 3. The controller reorders the CRUD data with the
        /// same positions so both lists stay aligned. Dirtiness is set later by the end-of-reorder
        /// event.
        /// </summary>
        private void Adapter_ItemMoved(int fromPosition, int toPosition)
        {
            var rowFrom = mDataCopy.Models[fromPosition];
            var rowTo = mDataCopy.Models[toPosition];
            
            mDataCopy.Models[fromPosition] = rowTo;
            mDataCopy.Models[toPosition] = rowFrom;

            // Controller
            mController.ReorderData(mDataCopy.CrudObjDatas, fromPosition, toPosition);

            // View
            mEditAdapter.NotifyItemMoved(fromPosition, toPosition);
        }

        /// <summary>
        /// Only view holders implementing IItemTouchHelperViewHolder start a drag; others are
        /// ignored.
        /// </summary>
        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            if (viewHolder is IItemTouchHelperViewHolder){ mItemTouchHelper.StartDrag(viewHolder); }
        }
        #endregion

    }
}
