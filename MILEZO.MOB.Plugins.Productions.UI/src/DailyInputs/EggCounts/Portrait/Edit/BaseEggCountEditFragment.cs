/*
 * Provides the shared edit screen for one egg-count daily input. A subclass supplies the
 * controller and adapter; the fragment loads the record through the controller on first resume,
 * shows it in a vertical RecyclerView, and saves or deletes it from the options menu. On a fresh
 * start OnCreate reads the id, batch day and serialized production data written by CreateArgument.
 * On recreation it reads those values back from the saved bundle, along with scroll offsets, the
 * dirty and first-load flags, the data and the per-property editing states. The IsLoading, Data
 * and IsDirty setters push changes to the progress bar, adapter and save item through UpdateUi
 * methods, which run on the UI thread and do nothing unless the fragment is resumed, so OnResume
 * refreshes all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggCounts.Portrait.Edit
{
    /// <summary>
    /// TData must be a reference type with a parameterless constructor, and the manager type ties
    /// the controller to the same TData.
    /// </summary>
    internal abstract class BaseEggCountEditFragment<TData, TDataManager>
        : PropertyEditingFragment
        where TData : class, IEggCount, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        #region Private Variables
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

        // Menus
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        // Arguments
        private string mId;

        protected int mBatchDay;
        protected ProductionData mProdData;

        protected BaseEggCountDetailController<TData, TDataManager> mController;
        /// <summary>
        /// Stays true until a load finishes without being cancelled, so a load interrupted by
        /// OnPause runs again on the next resume.
        /// </summary>
        private bool mIsFirstLoad = true;

        // Data
        private BaseEggCountEditAdapter<TData> mAdapter;
        /// <summary>
        /// Per-property editing states keyed by string, restored with the instance and checked for
        /// errors before saving.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;
        private bool mIsLoading;

        #region Recycler Position Maintenance
        /// <summary>
        /// Scroll offsets saved with the instance; -1 means none has been captured yet.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        #endregion
        #endregion

        #region Common Properties
        private EggCountData<TData> mData;
        private bool mIsDirty;
        #endregion

        #region Main
        protected BaseEggCountEditFragment()
        {
        }
        #endregion

        #region Abstract Method
        /// <summary>
        /// Called once in OnCreate; every other member assumes mController is already set.
        /// </summary>
        public abstract BaseEggCountDetailController<TData, TDataManager> GetController();
        /// <summary>
        /// Called in OnCreateView, so a new adapter is built each time the view is recreated.
        /// </summary>
        public abstract BaseEggCountEditAdapter<TData> GetAdapter();

        public override string ActionBarTitle
        {
            // Only valid after OnCreate, since it needs the controller and the batch day.
            get { return mController.GetTitle(mBatchDay); }
        }
        #endregion

        #region Common Property
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change touches the progress bar, so setting the same value twice
                // does nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public EggCountData<TData> Data
        {
            get { return mData; }
            set
            {
                // Reference comparison: assigning the same EggCountData instance again does not
                // refresh the adapter, even if its contents changed.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool IsDirty
        {
            get { return mIsDirty; }
            // Unlike the other setters this always refreshes the save item, because its enabled
            // state also depends on Data and permissions.
            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }
        #endregion

        #region Update UI
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Updates made while not resumed are dropped here; OnResume calls every UpdateUi
                // method to catch up.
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
                    if (mAdapter != null)
                        mAdapter.Datas = mData;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuSave != null)
                        mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(Data?.ModelData?.Model));
                }
            });
        }

        private void UpdateUiMenuDelete()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuDelete != null)
                        mMenuDelete.SetEnabled(mController.HasDeletePermission(Data?.ModelData?.Model));
                }
            });
        }
        #endregion

        #region Lifecycle
        public static Bundle CreateArgument(string id, int batchDay, ProductionData prodData)
        {
            var bundle = new Bundle();
            // These keys must match the ones read in OnCreate and written in OnSaveInstanceState,
            // including the lowercase "mBatchday".
            bundle.PutString("mId", id);
            bundle.PutInt("mBatchday", batchDay);
            bundle.PutString("mProdData", prodData.Serialize());
            return bundle;
        }

        #region OnSaveInstanceState
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Without a view, the offsets from the last restore, or -1, are saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutInt("mBatchday", mBatchDay);

            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", mController.SaveInstanceState(Data));
            outState.PutString("mProdData", mProdData.Serialize());

            // The adapter holds the latest editing states, so they are taken from it before
            // serializing.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }
        #endregion

        #region OnCreate
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mController = GetController();

            // A saved bundle takes precedence over the fragment arguments, so edits and loaded
            // data survive recreation.
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mBatchDay = savedInstanceState.GetInt("mBatchday");

                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // A request running before recreation is not continued, so loading always starts
                // as false here.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                mViewStates = savedInstanceState.GetString("ViewStates").
                    Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = Arguments.GetString("mId");
                mBatchDay = Arguments.GetInt("mBatchday");
                mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
                Data = new EggCountData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }
        #endregion

        #region OnCreateView
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

            // Sets the base class Adapter and keeps a typed reference; the view states from
            // OnCreate are handed to the new adapter.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity,
                LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            // Without this Android never calls OnCreateOptionsMenu, and the save and delete items
            // stay null.
            HasOptionsMenu = true;

            return view;
        }
        #endregion

        #region OnResume
        public override async void OnResume()
        {
            base.OnResume();

            // Bind Event Handler
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // Example: if the user leaves before this returns, OnPause cancels it, IsCancelled
                // is true, and the next OnResume loads again.
                var evt = await mController.GetEditData(mId, mProdData, mBatchDay);
                HandleGetData(evt);
                mIsFirstLoad = evt.IsCancelled;
                IsLoading = false;
            }

            // Everything is refreshed here because setters called in OnCreate or while paused
            // skipped the UI.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }
        #endregion

        #region OnPause
        public override void OnPause()
        {
            base.OnPause();

            // Unbind Event Handler
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            // Cancel all Task;
            mController.CancelAllRequests();
        }
        #endregion

        #region OnCreateOptionsMenu
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);
            mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save)
                .SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Save);
            mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete)
                .SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Delete);

            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }
        #endregion

        #region OnOptionsItemSelected
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Relies on OnCreateOptionsMenu having cached both menu items.
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }

            if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion
        #endregion

        #region Event Handlers
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // The isDirty argument is not read; every notification marks the form dirty and
            // re-evaluates the save item.
            IsDirty = true;
        }

        private void HandleAfterPropertyChanged(IObjProperty property)
        {
            // Notify other Info
            var changedPropertys = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            mAdapter.NotifyDataSetChanged();
        }

        private void HandleGetData(MilezoEventArgs<EggCountData<TData>> e)
        {
            // Any other state falls through without touching Data or showing an alert.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // The fragment may already be detached by the time the save completes.
                    if (Activity != null)
                    {
                        Activity.Finish();
                        ShowSuccess(MILEZO.MOB.Plugins.Productions.Core.Resources.ProductionsStrings.DailyInput_InputSaved,
                            0, ToastLength.Long);
                    }
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                        e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    if (Activity != null)
                        Activity.Finish();
                    break;

                case ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title,
                        e.ErrData.Message,
                        MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }
        #endregion

        #region Utils
        protected virtual async void SetData()
        {
            // Saving stops at the first property whose editing state reports an error, taken in
            // the dictionary's enumeration order, and that error message is shown.
            var errorInfo = mViewStates.Where(vs => vs.Value.HasError)
                .Select(vs => vs.Value.ErrorInfo)
                .FirstOrDefault();
            if (errorInfo != null)
            {
                CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, errorInfo.Message,
                    MILEZO.MOB.Core.Resources.Strings.App_OK);
                return;
            }

            IsLoading = true;
            // Only ModelData is sent, together with the production data and batch day the screen
            // was opened with.
            var evt = await mController.UpdateData(Data.ModelData, mProdData, mBatchDay);
            HandleSetData(evt);
            IsLoading = false;
        }

        protected void DeleteData()
        {
            // Nothing is deleted until the user presses OK in the confirmation dialog.
            EventHandler<DialogClickEventArgs> okClick = async (s, e) =>
            {
                IsLoading = true;
                // Deletes by the id taken from the arguments, not by the loaded model.
                var evt = await mController.DeleteData(mId);
                HandleRemoveData(evt);
                IsLoading = false;
            };

            CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Confirmation,
                MILEZO.MOB.Core.Resources.Strings.App_AreYouSure_Delete,
                MILEZO.MOB.Core.Resources.Strings.App_OK,
                okClick,
                MILEZO.MOB.Core.Resources.Strings.App_Cancel);
        }
        #endregion
    }
}
