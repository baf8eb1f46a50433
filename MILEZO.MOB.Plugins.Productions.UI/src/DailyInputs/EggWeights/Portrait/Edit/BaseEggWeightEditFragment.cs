/*
 * Provides a base fragment that loads one egg weight entry, lists its properties in a
 * RecyclerView, and saves or deletes it through a controller that the subclass supplies. OnCreate
 * reads the id, batch day and production data from the arguments or from a saved bundle.
 * OnCreateView builds the adapter, and OnResume wires the adapter events and, on the first load,
 * awaits the controller's edit data. Edits mark the fragment dirty, which enables Save when the
 * controller grants edit permission. The Data, IsLoading and IsDirty setters push their changes to
 * the UI on the UI thread, but those updates are dropped while the fragment is not resumed, so
 * OnResume repeats them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

using MOB.Common.Error;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.EggWeights.Portrait.Edit
{
    /// <summary>
    /// TData must be a reference type implementing IEggWeight with a parameterless constructor.
    /// Subclasses provide the controller and adapter through GetController and GetAdapter.
    /// </summary>
    internal abstract class BaseEggWeightEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IEggWeight, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        RecyclerView mRecyclerView;
        MILEZOProgressBar mProgressBar;

        IMenuItem mMenuSave;
        IMenuItem mMenuDelete;

        /// <summary>
        /// Stays true until a load completes without being cancelled, so a load interrupted by
        /// OnPause runs again on the next OnResume. It is also kept across saved instance state.
        /// </summary>
        bool mIsFirstLoad = true;

        string mId;
        protected int mBatchDay;
        protected ProductionData mProdData;

        protected BaseEggWeightDetailController<TData, TDataManager> mController;
        BaseEggWeightEditAdapter<TData> mAdapter;

        /// <summary>
        /// Per-property editing states keyed by string. The same dictionary instance is handed to
        /// the adapter, copied back from it before state is saved, and scanned by SetData for
        /// errors.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// -1 until OnSaveInstanceState captures real offsets from an existing list.
        /// </summary>
        int mScrollX = -1, mScrollY = -1;

        /// <summary>
        /// Called once in OnCreate; the result serves every load, save, delete and permission
        /// check.
        /// </summary>
        public abstract BaseEggWeightDetailController<TData, TDataManager> GetController();

        /// <summary>
        /// Called in OnCreateView, so each rebuilt view gets a new adapter.
        /// </summary>
        public abstract BaseEggWeightEditAdapter<TData> GetAdapter();

        /// <summary>
        /// Depends on mController and mBatchDay, so it is only valid after OnCreate.
        /// </summary>
        public override string ActionBarTitle => mController.GetTitle(mBatchDay);

        bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Acts only on a change, so setting true twice refreshes the progress bar once.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        EggWeightData<TData> mData;
        public EggWeightData<TData> Data
        {
            get { return mData; }
            set
            {
                // A value equal by != to the current one is ignored; otherwise it is stored and
                // pushed to the adapter.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        bool mIsDirty;
        bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                // Unlike the other setters, this one refreshes the Save item even when the value
                // is unchanged.
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        #region UI Update

        void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // When the fragment is not resumed the update is simply dropped; OnResume calls
                // these methods again to catch up.
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // mAdapter is still null when OnCreate assigns Data, before OnCreateView runs.
                    if (mAdapter != null)
                        mAdapter.Datas = mData;
                }
            });
        }

        void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mMenuSave != null)
                    {
                        // Save is enabled only with unsaved edits and edit permission on the
                        // loaded model; the null-conditionals pass null while no model is loaded.
                        mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(Data?.ModelData?.Model));
                    }
                }
            });
        }

        void UpdateUiMenuDelete()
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

        #endregion UI Update

        #region Fragment Lifecycle

        /// <summary>
        /// These keys must match the ones OnCreate reads: nameof for the id and production data,
        /// and the literal "mBatchday" for the batch day.
        /// </summary>
        public static Bundle CreateArgument(string id, int batchDay, ProductionData prodData)
        {
            var bundle = new Bundle();
            bundle.PutString(nameof(mId), id);
            bundle.PutInt("mBatchday", batchDay);
            bundle.PutString(nameof(mProdData), prodData.Serialize());

            return bundle;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are read only while the list exists; otherwise the last stored values,
            // initially -1, are saved.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);

            outState.PutString(nameof(mId), mId);
            outState.PutInt("mBatchday", mBatchDay);
            outState.PutBoolean(nameof(IsDirty), IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);

            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutString(nameof(Data), mController.SaveInstanceState(Data));
            outState.PutString(nameof(mProdData), mProdData.Serialize());

            // Takes the adapter's current states so that edits made since the view was built are
            // saved.
            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = GetController();

            // On restore, IsLoading is reset to false rather than read back. A first load that
            // never finished is redone in OnResume because mIsFirstLoad is restored.
            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));

                mId = savedInstanceState.GetString(nameof(mId));
                mBatchDay = savedInstanceState.GetInt("mBatchday");
                // The setter's Save refresh has no effect here because the fragment is not resumed
                // yet.
                IsDirty = savedInstanceState.GetBoolean(nameof(IsDirty));
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");

                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString(nameof(Data)));
                mProdData = savedInstanceState.GetString(nameof(mProdData)).Deserialize<ProductionData>();
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = Arguments.GetString(nameof(mId));
                mBatchDay = Arguments.GetInt("mBatchday");
                mProdData = Arguments.GetString(nameof(mProdData)).Deserialize<ProductionData>();

                // An empty container keeps Data non-null until the first load finishes.
                Data = new EggWeightData<TData>();

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

            Adapter = mAdapter = GetAdapter();
            // Shares the dictionary instance, so property states recorded by the adapter are
            // visible through mViewStates.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this, OnCreateOptionsMenu would not be called and the Save and Delete items
            // would never exist.
            HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Attached here and detached in OnPause, so adapter events reach the fragment only
            // while it is resumed.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                IsLoading = true;

                // If OnPause calls CancelAllRequests during this await, the result comes back
                // cancelled.
                var getDataResult = await mController.GetEditData(mId, mProdData, mBatchDay);
                HandleGetData(getDataResult);

                // Example: a pause during loading gives IsCancelled true, so the next resume loads
                // again. Success or error gives false, so a failed load is not retried
                // automatically.
                mIsFirstLoad = getDataResult.IsCancelled;
                IsLoading = false;
            }

            // Reapplies data, progress and menu state now that IsResumed is true, because updates
            // made while paused were dropped.
            UpdateUiData();

            UpdateUiLoading();
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.PropertyIsDirty -= HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

            mController.CancelAllRequests();
        }

        #endregion

        #region Options Menu

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);
            mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
            mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete);
            mMenuDelete.SetTitle(Strings.App_Delete);
            // The menu items exist only from this point, so their enabled state is applied now.
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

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

        #region Event Handlers

        void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // Sets true whatever the isDirty argument is; in this class only state restore can set
            // it back to false.
            IsDirty = true;
        }

        void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller returns the ids of properties to recalculate after this change, and
            // the adapter refreshes those rows.
            var recalculatePropertyIds = mController.HandleOnPropertyChanged(property.Metadata.Id, Data);
            mAdapter.NotifyPropertyChanged(recalculatePropertyIds);
        }

        void HandleGetData(MilezoEventArgs<EggWeightData<TData>> e)
        {
            // States other than Success and Error leave Data unchanged and show nothing.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Activity can be null if the fragment was detached during the await; then the
                    // screen is not closed and no message is shown.
                    if (Activity != null)
                    {
                        Activity.Finish();
                        ShowSuccess(ProductionsStrings.DailyInput_InputSaved);
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    Activity?.Finish();
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        #endregion

        #region CRUD

        /// <summary>
        /// Virtual so subclasses can replace the save flow.
        /// </summary>
        protected virtual async void SetData()
        {
            // The first errored state in dictionary order blocks saving and shows its message; no
            // request is sent.
            var firstError = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
            if (firstError != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, firstError.Message, Strings.App_OK);
                return;
            }

            IsLoading = true;

            // Sends the loaded model together with the production data and batch day, showing the
            // progress bar around the await.
            var setDataResult = await mController.UpdateData(Data.ModelData, mProdData, mBatchDay);
            HandleSetData(setDataResult);

            IsLoading = false;
        }

        protected void DeleteData()
        {
            // Used as the positive-button handler, so deletion happens only after the user
            // confirms.
            void positiveButtonAction(object s, DialogClickEventArgs e)
            {
                // An async local function lets the synchronous click handler start the awaited
                // delete.
                async void runDeleteData()
                {
                    IsLoading = true;

                    // Deletes by mId, the id given at creation, not by any id taken from the
                    // loaded data.
                    var deleteDataResult = await mController.DeleteData(mId);
                    HandleRemoveData(deleteDataResult);

                    IsLoading = false;
                }
                runDeleteData();
            }

            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, positiveButtonAction, Strings.App_Cancel);
        }

        #endregion
    }
}
