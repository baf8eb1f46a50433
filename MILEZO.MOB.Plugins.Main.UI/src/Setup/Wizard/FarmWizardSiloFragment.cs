/*
 * Runs the farm wizard's silo step, which lists silos and has an edit mode where they can be
 * reordered by dragging or removed with an undo snackbar. One screen holds two RecyclerViews: the
 * list shows mModels, and the edit view works on lists from mController.GetDataCopy, taken when
 * editing starts. Done writes those lists into Data; Home drops them. OnResume loads silo models
 * through the controller and then refreshes the UI. Each UI update is posted to the UI thread and
 * only touches views while resumed. Scroll offsets, flags and all lists are saved to the instance
 * bundle and read back in OnCreate.
 */
namespace MILEZO.MOB.Plugins.Main.UI.Setup.Wizard
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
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
    using MILEZO.MOB.Plugins.Main.Core.Resources;
    using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
    using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
    using MILEZO.MOB.Plugins.Main.UI.Setup.Silos.List;
    using MILEZO.MOB.UI;
    using Resource = MILEZO.MOB.Plugins.Main.UI.Resource;
    using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
    using MILEZO.MOB.UI.Common.Controls.RecycleView.Gesture;
    using MILEZO.MOB.UI.Widget;
    using TextView = Android.Widget.TextView;

    internal class FarmWizardSiloFragment : ActionBarFragment, IOnStartDragListener, IFarmWizardFragment
    {
        #region Variables

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerViewList;
        private RecyclerView mRecyclerViewEdit;
        private RelativeLayout mLytEmpty;
        private LinearLayout mLytTop;
        private MilezoButton mBtnAdd;
        private Snackbar mSnackbar;

        private SiloListViewAdapter mListAdapter;
        private SiloListEditAdapter mEditAdapter;

        /// <summary>
        /// Scroll offsets start at -1 until read from a saved bundle; OnCreateView passes them to
        /// OffsetChildrenHorizontal and OffsetChildrenVertical.
        /// </summary>
        private int mListScrollX = -1;
        private int mListScrollY = -1;
        private int mEditScrollX = -1;
        private int mEditScrollY = -1;

        private IFarmWizardSiloListener mListener;
        private FarmWizardController mController;

        private List<SiloListSiloModel> mModels;
        /// <summary>
        /// The edit-mode working lists are null outside edit mode. HandleHomeAction and SetData
        /// clear them, and UpdateUiEditData fills them only when all three are null.
        /// </summary>
        private List<SiloListSiloModel> mModelCopies;

        private List<Data.Silos.Silo> mSiloCopies;
        private List<Data.Silos.SiloLocations.SiloLocation> mSiloLocationCopies;

        private bool mIsLoading;
        private bool mIsEditing;
        /// <summary>
        /// Set when a drag ends or a silo is removed; UpdateDoneMenu passes it to the host to set
        /// the Done menu state.
        /// </summary>
        private bool mIsDirty;

        private ItemTouchHelper mItemTouchHelper;
        
        private FarmWizardData mData;

        #endregion // Variables

        #region Methods

        internal static BaseFragment NewInstance()
        {
            return new FarmWizardSiloFragment();
        }

        #endregion // Methods

        #region Properties

        public override string ActionBarTitle
        {
            get { return mController.SiloPageTitle; }
        }

        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change posts a progress bar update, so setting the same value twice
                // does nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public FarmWizardData Data
        {
            get { return mData; }
            // Each refresh reads the new Data, but the list's content comes from mModels, so the
            // list only shows new silos after mModels is replaced.
            set
            {
                mData = value;
                UpdateUiState();
                UpdateUiListData();
                UpdateUiEditData();
                UpdateEditMenu();
            }
        }

        #endregion // Properties

        #region Update UI

        private void UpdateUiLoading()
        {
            RunOnUiThread(() => {
                // Updates made while not resumed are skipped. OnResume calls every update except
                // UpdateUiLoading again, which brings those views up to date.
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiState()
        {
            RunOnUiThread(() => {
                if (IsResumed)
                {
                    mBtnAdd.Enabled = !mIsEditing;
                    mLytTop.Visibility = mIsEditing ? ViewStates.Gone : ViewStates.Visible;
                    // The empty layout shows when Data or its silos are null or empty, whatever
                    // the edit mode; otherwise only one of the two lists is visible.
                    if (Data != null && Data.Silos != null && Data.Silos.Count > 0)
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
                if (IsResumed && mListAdapter != null)
                {
                    mListAdapter.Datas = mModels;
                    mListAdapter.NotifyDataSetChanged();

                    if (mListAdapter.Datas != null && mRecyclerViewList != null)
                    {
                        // Scrolls to the last row, e.g. with 5 models it scrolls to position 4.
                        mRecyclerViewList.ScrollToPosition(mListAdapter.Datas.Count - 1);
                    }
                }
            });
        }

        private void UpdateUiEditData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mEditAdapter != null && mIsEditing)
                {
                    // Copies are taken only when none exist. Entering edit mode again, or resuming
                    // with restored copies, keeps changes made so far instead of taking fresh
                    // lists.
                    if (mModelCopies == null && mSiloCopies == null && mSiloLocationCopies == null)
                    {
                        mModelCopies = mController.GetDataCopy(mModels);
                        mSiloCopies = mController.GetDataCopy(Data.Silos);
                        mSiloLocationCopies = mController.GetDataCopy(Data.SiloLocations);
                    }

                    mEditAdapter.Datas = mModelCopies;
                    mEditAdapter.NotifyDataSetChanged();
                }
            });
        }

        public void UpdateUiToastStatus(string message)
        {
            RunOnUiThread(() => { ShowMessage(message, ToastState.Message, Resource.Drawable.ico_toast_success, ToastLength.Long); });
        }

        #endregion // Update UI

        #region IFarmWizardFragment

        /// <summary>
        /// Returns true when the Home press is used up by leaving edit mode. The working lists are
        /// dropped unapplied, so Data and mModels stay as they were. Returns false outside edit
        /// mode so the caller handles Home.
        /// </summary>
        public bool HandleHomeAction()
        {
            if (mIsEditing)
            {
                mIsEditing = false;
                mModelCopies = null;
                mSiloCopies = null;
                mSiloLocationCopies = null;

                UpdateUiState();

                return true;
            }

            return false;
        }

        public void HandleEditAction()
        {
            mIsEditing = true;
            UpdateUiState();
            UpdateUiEditData();
        }

        public void HandleDoneAction()
        {
            mIsEditing = false;
            // Edit mode is turned off before SetData, so its UpdateUiState call switches back to
            // the plain list.
            SetData();
        }

        /// <summary>
        /// Reloads models for the current Data after silo-location links change, then refreshes the
        /// list. Because the method is async void, the caller does not wait for this.
        /// </summary>
        public async void HandleSiloLocationUpdate()
        {
            if (Data != null)
            {
                var result = await mController.GetSiloData(Data);
                HandleOnGetSiloInformation(result);
            }

            UpdateUiListData();
        }

        #endregion // IFarmWizardFragment

        #region Screen Life Cycle

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // List offsets are read from the view only while it exists; the saved values are used
            // otherwise.
            if (mRecyclerViewList != null)
            {
                mListScrollX = mRecyclerViewList.ComputeHorizontalScrollOffset();
                mListScrollY = mRecyclerViewList.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mListScrollX", mListScrollX);
            outState.PutInt("mListScrollY", mListScrollY);
            outState.PutInt("mEditScrollX", mEditScrollX);
            outState.PutInt("mEditScrollY", mEditScrollY);
            outState.PutBoolean("mIsDirty", mIsDirty);
            outState.PutBoolean("mIsEditing", mIsEditing);
            outState.PutBoolean("IsLoading", IsLoading);

            outState.PutString("mModels", mModels.Serialize());
            outState.PutString("mModelCopies", mModelCopies.Serialize());

            outState.PutString("mSiloCopies", mSiloCopies.Serialize());
            outState.PutString("mSiloLocationCopies", mSiloLocationCopies.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the app's container before any saved state is read,
            // because later calls depend on it.
            mController = AppState.Instance.Container.GetInstance<Core.Setup.Wizard.FarmWizardController>();

            if (savedInstanceState != null)
            {
                mListScrollX = savedInstanceState.GetInt("mListScrollX");
                mListScrollY = savedInstanceState.GetInt("mListScrollY");
                mEditScrollX = savedInstanceState.GetInt("mEditScrollX");
                mEditScrollY = savedInstanceState.GetInt("mEditScrollY");

                mIsDirty = savedInstanceState.GetBoolean("mIsDirty");
                mIsEditing = savedInstanceState.GetBoolean("mIsEditing");

                // Goes through the property so a progress bar update is requested, not only the
                // field set.
                IsLoading = savedInstanceState.GetBoolean("IsLoading");

                mModels = savedInstanceState.GetString("mModels").Deserialize<List<SiloListSiloModel>>();
                mModelCopies = savedInstanceState.GetString("mModelCopies").Deserialize<List<SiloListSiloModel>>();

                mSiloCopies = savedInstanceState.GetString("mSiloCopies").Deserialize<List<Data.Silos.Silo>>();
                mSiloLocationCopies = savedInstanceState.GetString("mSiloLocationCopies").Deserialize<List<Data.Silos.SiloLocations.SiloLocation>>();
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // mListener is null when the host does not implement IFarmWizardSiloListener; every
            // use of it checks for null first.
            mListener = context as IFarmWizardSiloListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            mListener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_silo_list, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.silo_list_progressbar);

            mRecyclerViewList = view.FindViewById<RecyclerView>(Resource.Id.silo_list_recyclerview_list);
            mRecyclerViewEdit = view.FindViewById<RecyclerView>(Resource.Id.silo_list_recyclerview_edit);

            mLytEmpty = view.FindViewById<RelativeLayout>(Resource.Id.silo_list_empty);
            TextView viewEmptyText = view.FindViewById<TextView>(Resource.Id.silo_list_empty_txt);
            viewEmptyText.Text = MainStrings.SiloList_EmptyText;

            mLytTop = view.FindViewById<LinearLayout>(Resource.Id.silo_list_layout_btn);
            mBtnAdd = view.FindViewById<MilezoButton>(Resource.Id.silo_list_btnadd);
            mBtnAdd.Text = MainStrings.SiloList_AddButton;


            mListAdapter = new SiloListViewAdapter();
            mEditAdapter = new SiloListEditAdapter();

            mRecyclerViewList.SetAdapter(mListAdapter);
            mRecyclerViewList.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerViewList.OffsetChildrenHorizontal(mListScrollX);
            mRecyclerViewList.OffsetChildrenVertical(mListScrollY);
            mRecyclerViewList.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewList, mListAdapter);

            mRecyclerViewEdit.SetAdapter(mEditAdapter);
            mRecyclerViewEdit.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            mRecyclerViewEdit.OffsetChildrenHorizontal(mEditScrollX);
            mRecyclerViewEdit.OffsetChildrenVertical(mEditScrollY);
            mRecyclerViewEdit.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            SetRecyclerViewHeightBasedOnChildren(mRecyclerViewEdit, mEditAdapter);

           
            // Drag reordering is attached only to the edit list, and its callback works on the
            // edit adapter.
            ItemTouchHelper.Callback callback = new SimpleItemTouchHelperCallback(mEditAdapter);
            mItemTouchHelper = new ItemTouchHelper(callback);
            mItemTouchHelper.AttachToRecyclerView(mRecyclerViewEdit);

            HasOptionsMenu = true;

            return view;
        }
        
        public override async void OnResume()
        {
            base.OnResume();

            // Handlers are added in OnResume and removed in OnPause. This keeps them paired, so
            // repeated resumes do not subscribe twice.
            mBtnAdd.Click += BtnAdd_Click;
            mListAdapter.ItemRowClicked += Adapter_ItemRowClicked;

            mEditAdapter.ItemStartReorder += Adapter_ItemStartReorder;
            mEditAdapter.ItemEndReorder += Adapter_ItemEndReorder;
            mEditAdapter.ItemRemoveClicked += Adapter_ItemRemoveClicked;
            mEditAdapter.ItemMoved += Adapter_ItemMoved;

            // The load is awaited before the UI refreshes, so the list shows the models it returns
            // when the result is Ok.
            if (Data != null)
            {
                var result = await mController.GetSiloData(Data);
                HandleOnGetSiloInformation(result);
            }

            UpdateUiState();
            UpdateUiListData();
            UpdateUiEditData();
            UpdateEditMenu();
        }

        public override void OnPause()
        {
            base.OnPause();

            // A pending undo snackbar is dismissed on pause. Its undo action also checks IsResumed
            // before changing anything.
            if (mSnackbar != null)
            {
                mSnackbar.Dismiss();
                mSnackbar = null;
            }

            mBtnAdd.Click -= BtnAdd_Click;
            mListAdapter.ItemRowClicked -= Adapter_ItemRowClicked;

            mEditAdapter.ItemStartReorder -= Adapter_ItemStartReorder;
            mEditAdapter.ItemEndReorder -= Adapter_ItemEndReorder;
            mEditAdapter.ItemRemoveClicked -= Adapter_ItemRemoveClicked;
            mEditAdapter.ItemMoved -= Adapter_ItemMoved;

            HideSoftKeyboard(View);
        }

        public override void OnStop()
        {
            base.OnStop();

            // Pending controller requests are cancelled on stop. A Cancelled result leaves mModels
            // as it was (see HandleOnGetSiloInformation).
            mController.CancelAllRequests();
        }

        #endregion // Screen Life Cycle

        #region UI Helpers

        private void UpdateEditMenu()
        {
            if (mListener != null)
            {
                // Always reports the silo step as completed, whatever the silo count.
                mListener.SetSiloCompletedState(true);
            }
        }

        private void UpdateDoneMenu()
        {
            if (mListener != null)
            {
                mListener.SetSiloMenuDoneState(mIsDirty);
            }
        }

        #endregion // UI Helpers

        #region Properties/Controller Setters and callbacks

        /// <summary>
        /// Applies edit mode. The edit adapter's list becomes mModels, and the working silo and
        /// link lists replace those in Data. The working references are then cleared, so the next
        /// edit takes new lists and pending undo actions no longer match.
        /// </summary>
        private void SetData()
        {
            IsLoading = true;

            mModels = mEditAdapter.Datas;
            Data.Silos = mSiloCopies;
            Data.SiloLocations = mSiloLocationCopies;

            mModelCopies = null;
            mSiloCopies = null;
            mSiloLocationCopies = null;

            UpdateUiListData();
            UpdateUiState();
            UpdateEditMenu();
            UpdateUiToastStatus(MainStrings.SiloList_SilosEdited);

            IsLoading = false;
        }

        /// <summary>
        /// Ok replaces mModels with the loaded models. Cancelled changes nothing. Error keeps the
        /// current models and shows an alert with the error message.
        /// </summary>
        private void HandleOnGetSiloInformation(MilezoEventArgs<List<SiloListSiloModel>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:
                    mModels = e.Data;
                    break;

                case global::MOB.Common.Data.ResultState.Cancelled:
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        #endregion // Properties/Controller Setters and callbacks

        #region OnClicks

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // Add and row-edit requests are ignored while loading, so no navigation starts during
            // SetData.
            if (!IsLoading)
            {
                if (mListener != null)
                {
                    mListener.PerformAddSilo();
                }
            }
        }

        #endregion // OnClicks

        #region Silo Adapter Events

        private void Adapter_ItemRowClicked(string id)
        {
            if (!IsLoading)
            {
                if (mListener != null)
                {
                    mListener.PerformEditSilo(id);
                }
            }
        }

        private void Adapter_ItemStartReorder(SiloListEditAdapter.ItemHolder viewHolder, int position)
        {
            OnStartDrag(viewHolder);
        }

        private void Adapter_ItemEndReorder(int position)
        {
            // A negative position is not a completed move, e.g. -1 leaves the dirty flag and Done
            // menu unchanged.
            if (position < 0)
            {
                return;
            }

            mIsDirty = true;
            UpdateDoneMenu();
        }

        private void Adapter_ItemRemoveClicked(int position)
        {
            // The same position indexes both the edit models and mSiloCopies; this relies on
            // Adapter_ItemMoved keeping both lists in the same order.
            SiloListSiloModel removedModel = mEditAdapter.Datas[position];
            Data.Silos.Silo removedSilo = mSiloCopies[position];

            // ToList takes a snapshot before RemoveAll. A lazy Where would run later against the
            // pruned list and give undo nothing to restore.
            IEnumerable<Data.Silos.SiloLocations.SiloLocation> removedLocations = mSiloLocationCopies.Where(c => c.SiloId == removedSilo.Id).ToList();

            mSiloCopies.RemoveAt(position);
            mSiloLocationCopies.RemoveAll(s => s.SiloId == removedSilo.Id);
            mEditAdapter.Datas.RemoveAt(position);
            mEditAdapter.NotifyItemRemoved(position);

            // The dirty flag and list reference are captured for undo. The undo runs only if
            // mSiloCopies is still this same list, so it does nothing once edit mode has been
            // applied or dropped.
            bool previousDirtyFlag = mIsDirty;
            List<Data.Silos.Silo> siloCopies = mSiloCopies;
            // The snackbar is shown only when a suitable parent view exists; the removal and dirty
            // flag apply either way.
            if (UIHelper.FindSuitableParent(View) != null)
            {
                mSnackbar = Snackbar.Make(View, string.Format(Strings.App_SnackBar_Deleted, removedSilo.Name), Snackbar.LengthLong);
                mSnackbar.SetAction(Strings.App_SnackBar_Undo, (sender) =>
                {
                    if (IsResumed && mSiloCopies == siloCopies)
                    {
                        // The silo and its model go back at their old position. The removed links
                        // are appended to the end of the link list.
                        mSiloCopies.Insert(position, removedSilo);
                        mSiloLocationCopies.AddRange(removedLocations);
                        mEditAdapter.Datas.Insert(position, removedModel);
                        mEditAdapter.NotifyItemInserted(position);

                        mIsDirty = previousDirtyFlag;
                        UpdateDoneMenu();

                        mSnackbar = null;
                    }
                });
                mSnackbar.SetActionTextColor(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal));

                var textView = (TextView)mSnackbar.View.FindViewById(Resource.Id.snackbar_text);
                if (textView != null)
                {
                    textView.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.textview_white_normal)));
                }

                mSnackbar.Show();
            }

            // The removal marks the data dirty after the old flag is captured, so undo can restore
            // the earlier state, e.g. false if nothing else had changed.
            mIsDirty = true;
            UpdateDoneMenu();
        }

        private void Adapter_ItemMoved(int fromPosition, int toPosition)
        {
            // Swaps the two model entries, e.g. a move from 1 to 2 exchanges rows 1 and 2. The
            // same indices go to ReorderData for mSiloCopies, so silos follow the models' order.
            SiloListSiloModel model1 = mEditAdapter.Datas[fromPosition];
            SiloListSiloModel model2 = mEditAdapter.Datas[toPosition];

            mEditAdapter.Datas[fromPosition] = model2;
            mEditAdapter.Datas[toPosition] = model1;

            mController.ReorderData(mSiloCopies, fromPosition, toPosition);
            mEditAdapter.NotifyItemMoved(fromPosition, toPosition);
        }

        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            // Only holders that implement IItemTouchHelperViewHolder can start a drag; other
            // holders are ignored.
            if (viewHolder is IItemTouchHelperViewHolder)
            {
                mItemTouchHelper.StartDrag(viewHolder);
            }
        }

        #endregion // Silo Adapter Events
    }
}
