/*
 * Runs the edit screen for one feed-consumption daily input, generic over the record type and its
 * model manager, with subclasses supplying the controller and the list adapter. OnCreate reads the
 * record id, batch day and production data from the creation arguments or from saved state, and
 * OnCreateView binds the adapter to a recycler view. OnResume subscribes to adapter events and, on
 * first load, awaits the controller for the edit data. Edits from the adapter mark the screen
 * dirty and let the controller recompute dependent properties. Save and Delete go through the
 * controller and close the activity on success.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.FeedConsumptions.Portrait.Edit
{
    /// <summary>
    /// TData must be a class with a parameterless constructor implementing IFeedConsumption; the
    /// controller and adapter returned by subclasses must use the same TData and TDataManager.
    /// </summary>
    abstract class BaseFeedConsumptionEditFragment<TData, TDataManager> : PropertyEditingFragment
        where TData : class, IFeedConsumption, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        //control
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;
        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        //state
        bool mIsFirstLoad = true;
        /// <summary>
        /// Filled from the recycler view's scroll offsets in OnSaveInstanceState and passed to the
        /// offset calls in OnCreateView; -1 means none has been captured yet.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;
        /// <summary>
        /// Record id, used both to load the edit data and to delete the record.
        /// </summary>
        string mId;
        int mBatchDay;
        protected ProductionData mProdData;
        protected BaseFeedConsumptionDetailController<TData, TDataManager> mController;
        protected BaseFeedConsumptionEditAdapter<TData> mAdapter;
        /// <summary>
        /// Per-property editing state keyed by string. It is handed to the adapter in OnCreateView,
        /// read back from it when state is saved, and scanned for validation errors before saving.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;
        bool mIsLoading;
        FeedConsumptionData<TData> mData;
        bool mIsDirty;

        #region Life cycle
        protected BaseFeedConsumptionEditFragment() : base() { }

        public abstract BaseFeedConsumptionDetailController<TData, TDataManager> GetController();

        public abstract BaseFeedConsumptionEditAdapter<TData> GetAdapter();

        public override string ActionBarTitle
        {
            get { return mController.GetTitle(mBatchDay); }
        }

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
        /// Compared by reference, so only assigning a different instance pushes data to the
        /// adapter.
        /// </summary>
        public FeedConsumptionData<TData> Data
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
        /// Unlike the other setters, this one refreshes the Save item even when the value is
        /// unchanged.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return mIsDirty;
            }

            set
            {
                mIsDirty = value;
                UpdateUiMenuSave();
            }
        }

        /// <summary>
        /// Each UpdateUi helper does nothing while the fragment is not resumed, which is why
        /// OnResume calls all four of them again.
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

        private void UpdateUiMenuSave()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuSave != null)
                {
                    // Save is enabled only when there are edits and the controller grants edit
                    // permission; a missing Data or ModelData passes a null model to the
                    // permission check.
                    mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(Data?.ModelData?.Model));
                }
            });
        }

        private void UpdateUiMenuDelete()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuDelete != null)
                {
                    mMenuDelete.SetEnabled(mController.HasDeletePermission(Data?.ModelData?.Model));
                }
            });
        }
        #endregion

        /// <summary>
        /// The keys written here are the ones OnCreate reads when there is no saved state.
        /// </summary>
        public static Bundle CreateArgument(string id, int batchDay, ProductionData prodData)
        {
            Bundle b = new Bundle();
            b.PutString("mId", id);
            b.PutInt("mBatchDay", batchDay);
            b.PutString("mProdData", prodData.Serialize());
            return b;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Before OnCreateView runs there is no recycler view, so the last known offsets are
            // saved instead.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutInt("mBatchDay", mBatchDay);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The data is serialized by the controller, and OnCreate restores it through the
            // controller's RestoreInstance.
            outState.PutString("Data", mController.SaveInstanceState(this.Data));
            outState.PutString("mProdData", mProdData.Serialize());

            // The adapter's states are preferred because they carry the edits made while the list
            // was shown.
            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // This must come before the restore branch, which uses the controller for
            // RestoreInstance and indirectly through the IsDirty setter.
            mController = GetController();

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mBatchDay = savedInstanceState.GetInt("mBatchDay");
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // Loading is not restored. If the first load had not finished, mIsFirstLoad is
                // still true and OnResume loads again.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mId = Arguments.GetString("mId");
                mBatchDay = Arguments.GetInt("mBatchDay");
                mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
                // Empty placeholder shown until the controller's edit data arrives in OnResume.
                Data = new FeedConsumptionData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

            // The adapter is stored both in the base fragment's Adapter property and in the local
            // field.
            Adapter = mAdapter = GetAdapter();
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST
                                                              , Resource.Drawable.app_vertical_divider));
            // Without this, OnCreateOptionsMenu is not called and the Save and Delete items never
            // exist.
            HasOptionsMenu = true;

            return view;
        }

        public async override void OnResume()
        {
            base.OnResume();
            
            // Subscribed here and unsubscribed in OnPause, so the handlers are attached only while
            // resumed; the two sets must stay matched to avoid duplicate handlers.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if (mIsFirstLoad)
            {
                this.IsLoading = true;

                // The result comes back as event args whose State decides what HandleGetData does
                // with it.
                var output = await mController.GetEditData(mId, mProdData, mBatchDay);

                var eArg = output as MilezoEventArgs<FeedConsumptionData<TData>>;
                HandleGetData(eArg);

                // A cancelled load leaves the flag true so the next resume retries it. Success or
                // error clears it, so a failed load is not retried automatically.
                mIsFirstLoad = output.IsCancelled;
                this.IsLoading = false;
            }

            // Reapplies all UI state that the helpers skipped while the fragment was not resumed.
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
            // A first load cut off here and reported as cancelled keeps mIsFirstLoad true.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);

            mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save);
            // Titles come from the shared string resources and replace those in the menu layout.
            mMenuSave.SetTitle(Strings.App_Save);

            mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete);
            mMenuDelete.SetTitle(Strings.App_Delete);

            // The menu may be created after OnResume has already run, so the enabled state is
            // applied here as well.
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Matched by the ItemId of the stored menu items.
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

        #region Handler
        /// <summary>
        /// The isDirty argument is ignored; IsDirty is only ever set to true here.
        /// </summary>
        protected virtual void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            this.IsDirty = true;
        }

        protected virtual void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller recomputes Data after this property changes and returns the ids of
            // the properties it touched, which the adapter then redraws.
            List<string> updatedProperty = mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data);
            mAdapter.NotifyPropertyChanged(updatedProperty);
        }

        private void HandleGetData(MilezoEventArgs<FeedConsumptionData<TData>> e)
        {
            switch (e.State)
            {
                // Any state other than Success or Error leaves Data unchanged.
                case global::MOB.Common.Data.ResultState.Success:
                    Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    // Activity is null once the fragment is detached, and then nothing happens.
                    if (this.Activity != null)
                    {
                        this.Activity.Finish();
                        // The success message is shown right after the activity is asked to
                        // finish.
                        this.ShowSuccess(Plugins.Productions.Core.Resources.ProductionsStrings.DailyInput_InputSaved);
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    if (this.Activity != null)
                        this.Activity.Finish();
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK, null);
                    break;
            }
        }
        #endregion

        #region Setter
        protected virtual async void SetData()
        {
            // Only the first error found is shown. Dictionary enumeration order decides which one
            // that is when several properties are invalid.
            MobErrorInfo validationErr = (from vs in mViewStates
                                          where vs.Value.HasError
                                          select vs.Value.ErrorInfo).FirstOrDefault();

            if (validationErr != null)
            {
                this.CreateAndShowAlert(Strings.App_Error_Title, validationErr.Message, Strings.App_OK, null);
            }
            else
            {
                this.IsLoading = true;
                // Only the model data is sent, together with the production data and batch day the
                // screen was opened with.
                MilezoEventArgs<MasterChangeInfo> responseChangeInfo = await mController.UpdateData(this.Data.ModelData, mProdData, mBatchDay);
                HandleSetData(responseChangeInfo);
                this.IsLoading = false;
            }
        }

        protected void DeleteData()
        {
            // Runs only when the user confirms; the Cancel button has no handler.
            EventHandler<Android.Content.DialogClickEventArgs> okHandler = async (s, e) =>
            {
                this.IsLoading = true;
                MilezoEventArgs<MasterChangeInfo> responseChangeInfo = await mController.DeleteData(mId);
                HandleRemoveData(responseChangeInfo);
                this.IsLoading = false;
            };

            this.CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete, Strings.App_OK, okHandler, Strings.App_Cancel, null);
        }
        #endregion
    }
}
