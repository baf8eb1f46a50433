/*
 * Generic edit screen for one Campylobacter record. OnCreate gets the controller and either
 * restores saved state or starts from empty data, OnCreateView wires the adapter, and the first
 * OnResume loads the record through the controller. Adapter events mark the form dirty, which
 * enables Save. Save first checks the shared view states for validation errors, and Delete asks
 * for confirmation; either one finishes the activity with Result.Ok on success. Handlers are
 * attached in OnResume and detached in OnPause, which also cancels pending controller requests, so
 * each resume has exactly one subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OxyPlot;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Support.V7.Widget;

using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters;

using MILEZO.MOB.Plugins.Productions.Core.Activities.Campylobacters;
using MOB.Common.Error;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Campylobacters.Edit
{
    /// <summary>
    /// Subclasses supply the controller and the adapter. GetAdapter runs from OnCreateView, after
    /// OnCreate has already set Data, so an implementation may read Data.ModelData.
    /// </summary>
    internal abstract class BaseCampylobacterEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, ICampylobacter, new()
        where TDataManager : IFarmContextModelManager<TData>
    {
        #region Common UI

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        #endregion

        #region Members

        protected BaseCampylobacterController<TData, TDataManager> mController;
        protected BaseCampylobacterEditAdapter<TData> mAdapter;

        /// <summary>
        /// Scroll offsets stay -1 until OnSaveInstanceState measures the list; they are written to
        /// and read back from the bundle.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private CampylobacterData<TData> mData;
        private string mId;

        /// <summary>
        /// Stays true until a first load finishes without being cancelled. It is saved in the
        /// bundle, so a recreated fragment whose load was cut off loads again.
        /// </summary>
        private bool mIsFirstLoad = true;
        private bool mIsLoading;
        private bool mIsDirty;

        /// <summary>
        /// Per-property editing states keyed by string. The same dictionary is handed to the
        /// adapter, read back on save, and scanned by SetData for errors.
        /// </summary>
        private Dictionary<String, PropertyEditingState> mViewStates;

        #endregion

        #region Properties

        public abstract BaseCampylobacterController<TData, TDataManager> GetController();
        public abstract BaseCampylobacterEditAdapter<TData> GetAdapter();

        /// <summary>
        /// The setter refreshes the progress bar only when the value actually changes.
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
        /// The comparison is by reference; a new object pushes its ModelData into the adapter.
        /// </summary>
        public CampylobacterData<TData> Data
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

        /// <summary>
        /// Unlike IsLoading, setting this always refreshes the Save item, even when the value is
        /// unchanged.
        /// </summary>
        private bool IsDirty
        {
            set
            {
                mIsDirty = value;

                UpdateUiMenuSave();
            }

            get
            {
                return mIsDirty;
            }
        }

        #endregion

        #region UserInterface

        /// <summary>
        /// The three UpdateUi methods marshal to the UI thread and do nothing while the fragment is
        /// not resumed. OnResume calls all of them to catch up on changes made in the meantime.
        /// </summary>
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility =
                        IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed &&
                    mAdapter != null)
                {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed &&
                    mMenuSave != null)
                {
                    mMenuSave.SetEnabled(IsDirty);
                }
            });
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// The key is the literal "mId" produced by nameof, the same key OnCreate reads from
        /// Arguments and from the saved bundle.
        /// </summary>
        public static Bundle CreateArgument(string id)
        {
            Bundle lBundle = new Bundle();
            lBundle.PutString(nameof(mId), id);

            return lBundle;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // When no view exists, the offsets saved last time, or -1, are written again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
            outState.PutString(nameof(mId), mId);
            outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);
            outState.PutBoolean(nameof(IsDirty), IsDirty);
            outState.PutBoolean(nameof(IsLoading), IsLoading);

            // Settle Data
            outState.PutString(nameof(Data), mController.SaveInstanceState(Data));

            // Settle View States
            if (mAdapter != null)
            {
                // Reads back the adapter's dictionary so edits made through it are saved; without
                // an adapter, the dictionary from OnCreate is kept.
                mViewStates = mAdapter.ViewStates;
            }

            // The literal key "ViewStates" must match the one read in OnCreate.
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller must exist before the saved Data is restored below, because
            // RestoreInstance is called on it.
            mController = GetController();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));

                mId = savedInstanceState.GetString(nameof(mId));
                mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));
                // The setter's menu refresh is skipped here because the fragment is not resumed
                // yet; OnResume refreshes the menu again.
                IsDirty = savedInstanceState.GetBoolean(nameof(IsDirty));
                // A request running at save time was cancelled and is not repeated, so loading
                // starts cleared; OnResume sets it again while the first load is pending.
                IsLoading = false;

                // Settle Data
                Data = mController.RestoreInstance(savedInstanceState.GetString(nameof(Data)));

                // Settle View States
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // Set by CreateArgument through a subclass's NewInstance.
                mId = Arguments.GetString(nameof(mId));
                // Empty data gives GetAdapter something to build on until the first load in
                // OnResume replaces it.
                Data = new CampylobacterData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View lView = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            mRecyclerView = lView.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);
            mProgressBar = lView.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // Also assigns the base class's Adapter property.
            Adapter = mAdapter = GetAdapter();
            // Shares the restored or new dictionary with the adapter, so both read and write the
            // same states.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayout.Vertical, false));
            // Shifts the list's children by the saved offsets to restore the earlier scroll
            // position.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(
                Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST,
                Resource.Drawable.app_vertical_divider));

            // The options menu is shown only with write permission, the same check
            // OnCreateOptionsMenu makes.
            HasOptionsMenu =
                MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY);

            return lView;
        }

        /// <summary>
        /// async void: the lifecycle call returns at the await and the rest runs when the load
        /// completes. Example: if the fragment pauses mid-load, CancelAllRequests makes the result
        /// cancelled, mIsFirstLoad stays true, and the next resume loads again.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                MilezoEventArgs<CampylobacterData<TData>> lResult =
                    await mController.GetEditData(mId);

                HandleGetData(lResult);

                // Only a cancelled result keeps the first load pending; an Ok or Error result ends
                // it.
                mIsFirstLoad = lResult.IsCancelled;
                IsLoading = false;
            }

            // Setters called while the fragment was not resumed skipped their UI updates, so all
            // three are applied here.
            UpdateUiData();
            UpdateUiLoading();
            UpdateUiMenuSave();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            // Cancels work still pending in the controller; a cancelled first load is retried on
            // the next resume.
            mController.CancelAllRequests();
        }

        #endregion

        #region Menu

        /// <summary>
        /// Without write permission, nothing is inflated and mMenuSave and mMenuDelete stay null.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                inflater.Inflate(Resource.Menu.menu_production_activity_edit, menu);
                mMenuSave = menu.FindItem(Resource.Id.production_activity_edit_menu_save);
                mMenuSave.SetTitle(Strings.App_Save);

                mMenuDelete = menu.FindItem(Resource.Id.production_activity_edit_menu_delete);
                mMenuDelete.SetTitle(Strings.App_Delete);

                // The Save item starts enabled only if the form is already dirty, for example
                // after a restore.
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// Items are matched by id against the two cached menu items; any other item goes to the
        /// base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                SetData();
                return true;
            }
            else if (mMenuDelete.ItemId == item.ItemId)
            {
                DeleteData();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion

        #region Handling Action

        /// <summary>
        /// A single flag is kept for the whole form, so the value the adapter reported last decides
        /// whether Save is enabled.
        /// </summary>
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            IsDirty = isDirty;
        }

        /// <summary>
        /// Virtual so subclasses can extend it. The controller returns the ids to refresh, given
        /// the changed property's metadata id and the model data, and the adapter is notified for
        /// those ids.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            List<string> lIds = mController.HandleOnPropertyChanged(
                property.Metadata.Id, Data.ModelData);

            mAdapter.NotifyPropertyChanged(lIds);
        }

        #endregion

        #region

        /// <summary>
        /// Validation comes first: the first view state with HasError blocks the save. With no such
        /// state, FirstOrDefault returns a default pair whose Value is null, so the ?. gives a null
        /// error and the save goes ahead. A state with HasError but no ErrorInfo also lets it
        /// through.
        /// </summary>
        private async void SetData()
        {
            KeyValuePair<string, PropertyEditingState> lVS =
                mViewStates
                .Where(vs => vs.Value.HasError)
                .Select(vs => vs)
                .FirstOrDefault();

            MobErrorInfo error = lVS.Value?.ErrorInfo;

            // Validation error
            if (error != null)
            {
                CreateAndShowAlert(
                    Strings.App_Error_Title,
                    error.Message,
                    Strings.App_OK);

                return;
            }

            // The progress bar shows while the update is awaited.
            IsLoading = true;

            MilezoEventArgs lResult =
                await mController.UpdateData(Data.ModelData);

            HandleSetData(lResult);

            IsLoading = false;

        }

        /// <summary>
        /// Deletion by the model's id runs only from the dialog's positive button; Cancel just
        /// closes the dialog.
        /// </summary>
        private void DeleteData()
        {
            EventHandler<DialogClickEventArgs> eventPositive = async (s, e) =>
            {
                IsLoading = true;

                MilezoEventArgs lResult = await mController.DeleteData(
                    Data.ModelData.Model.Id);

                HandleRemoveData(lResult);

                IsLoading = false;
            };

            this.CreateAndShowAlert(
                Strings.App_Confirmation,
                Strings.App_AreYouSure_Delete,
                Strings.App_OK, eventPositive,
                Strings.App_Cancel);
        }

        #endregion

        #region Handling Event

        /// <summary>
        /// Only Ok and Error are handled. Any other state leaves Data and the screen as they were.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<CampylobacterData<TData>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:
                    // Assigning Data pushes the loaded model into the adapter through the Data
                    // setter.
                    Data = e.Data;
                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:

                    // Activity is null-checked because the fragment may have been detached while
                    // the update was awaited. The empty Intent only carries the Ok result back to
                    // the caller.
                    Activity?.SetResult(Result.Ok, new Intent());
                    Activity?.Finish();

                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
            }
        }

        /// <summary>
        /// Behaves the same as HandleSetData, but for the result of a delete.
        /// </summary>
        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:

                    Activity?.SetResult(Result.Ok, new Intent());
                    Activity?.Finish();

                    break;

                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(
                        Strings.App_Error_Title,
                        e.ErrData.Message,
                        Strings.App_OK);
                    break;
            }
        }

        #endregion
    }
}
