/*
 * Edits one dead-bird daily input record, with the concrete subclass supplying the controller and
 * the row adapter. On create, the record id, batch day and production data come from the
 * arguments, or from the saved state after a rotation. The first resume asks the controller for
 * the record and hands it to the adapter. Row edits mark the record dirty, which enables Save when
 * the controller grants edit permission. Save and Delete go through the controller, with a
 * confirmation dialog when the record is integrated, and a success closes the activity. Every UI
 * refresh is posted to the UI thread and skipped unless the fragment is resumed, so OnResume
 * repeats them all.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;

using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

using MOB.Common.Data;
using MOB.Common.Error;

using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Edit
{
    /// <summary>
    /// TData must be a reference type with a parameterless constructor. Subclasses only provide the
    /// controller and adapter through the two abstract methods.
    /// </summary>
    internal abstract class BaseDeadBirdEditFragment<TData, TDataManager>
        : PropertyEditingFragment
        where TData : class, IDeadBird, new()
        where TDataManager : BaseProductionDailyInputModelManager<TData>
    {
        private RecyclerView mRecyclerView;
        private MILEZOProgressBar mProgressBar;

        private IMenuItem mMenuSave;
        private IMenuItem mMenuDelete;

        private string mId;
        /// <summary>
        /// Starts true so that the first OnResume loads the record; it is also restored from saved
        /// state.
        /// </summary>
        private bool mIsFirstLoad = true;

        protected int mBatchDay;
        protected ProductionData mProdData;
        protected BaseDeadBirdDetailController<TData, TDataManager> mController;

        private BaseDeadBirdEditAdapter<TData> mAdapter;
        /// <summary>
        /// Stays at -1 until OnSaveInstanceState reads the real offset from the RecyclerView;
        /// OnCreateView passes these values to the offset calls.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        /// <summary>
        /// Row validation and editing state, keyed by string. The adapter holds this same
        /// dictionary, and SetData scans it for errors before saving.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        public abstract BaseDeadBirdDetailController<TData, TDataManager> GetController();
        public abstract BaseDeadBirdEditAdapter<TData> GetAdapter();

        public override string ActionBarTitle
        {
            get
            {
                // Relies on mController, which OnCreate assigns before any view exists.
                return mController.GetTitle(mBatchDay);
            }
        }

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // Only a real change triggers a refresh, so setting the same value twice causes
                // one UI update.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private DeadBirdData<TData> mData;
        public DeadBirdData<TData> Data
        {
            get { return mData; }
            set
            {
                // Compared by reference, so assigning a new instance refreshes the adapter even if
                // its contents are equal.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private bool mIsDirty;
        private bool IsDirty
        {
            // Unlike IsLoading, every assignment refreshes the Save item, even when the value is
            // unchanged.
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

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Posted work may run after the fragment pauses; the IsResumed check drops it
                // then, and OnResume catches up.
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
                    // Before a record loads, Data.ModelData can be null, so the controller
                    // receives a null model and decides the permission itself.
                    mMenuSave.SetEnabled(IsDirty && mController.HasEditPermission(this.Data?.ModelData?.Model));
                }
            });
        }

        private void UpdateUiMenuDelete()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed && mMenuDelete != null)
                {
                    mMenuDelete.SetEnabled(mController.HasDeletePermission(this.Data?.ModelData?.Model));
                }
            });
        }

        /// <summary>
        /// The keys here must match those read in OnCreate, including the "mBatchday" spelling.
        /// prodData is serialized to a string because Bundle stores it that way.
        /// </summary>
        public static Bundle CreateArgument(string id, int batchDay, ProductionData prodData)
        {
            var args = new Bundle();
            args.PutString("mId", id);
            args.PutInt("mBatchday", batchDay);
            args.PutString("mProdData", prodData.Serialize());
            return args;
        }

        #region Override Methods
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Not sure why recyclerview is not saving scroll position
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            // Every value OnCreate reads back is written here under the same key.
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mId", mId);
            outState.PutInt("mBatchday", mBatchDay);
            outState.PutBoolean("IsDirty", IsDirty);
            outState.PutBoolean("isFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", mController.SaveInstanceState(this.Data));
            outState.PutString("mProdData", mProdData.Serialize());

            // Copies the adapter's current view states so that row errors and edits survive the
            // rotation; without an adapter, the previous dictionary is written.
            if (mAdapter != null)
                mViewStates = mAdapter.ViewStates;

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Must come before the restore branch, because restoring Data goes through
            // mController.RestoreInstance.
            mController = GetController();

            if (savedInstanceState != null)
            {
                // Store data on rotation
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mId = savedInstanceState.GetString("mId");
                mBatchDay = savedInstanceState.GetInt("mBatchday");
                // Runs before the fragment is resumed, so the posted menu refresh is skipped;
                // OnResume and OnCreateOptionsMenu apply it later.
                IsDirty = savedInstanceState.GetBoolean("IsDirty");
                mIsFirstLoad = savedInstanceState.GetBoolean("isFirstLoad");
                // A saved true is not restored, because OnPause cancelled any request; the
                // restored mIsFirstLoad decides whether OnResume loads again.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mProdData = savedInstanceState.GetString("mProdData").Deserialize<ProductionData>();

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();

                return;
            }

            mId = Arguments.GetString("mId");
            mBatchDay = Arguments.GetInt("mBatchday");
            mProdData = Arguments.GetString("mProdData").Deserialize<ProductionData>();
            // An empty record keeps Data non-null until the first load replaces it.
            Data = new DeadBirdData<TData>();
            mViewStates = new Dictionary<string, PropertyEditingState>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_production_dailyinput, null);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_dailyinput_recyclerview);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_dailyinput_progressbar);

            // Sets the base class's Adapter and the local field to the same instance.
            Adapter = mAdapter = GetAdapter();
            // Shares the dictionary by reference, so restored row states reach the rows and later
            // edits land back in mViewStates.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            // An orientation of 1 is vertical, without reversed layout, matching the vertical
            // divider added below.
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, 1, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this, OnCreateOptionsMenu is never called and the Save and Delete items
            // never exist.
            HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Subscribed here and removed in OnPause, so each resume adds exactly one handler per
            // event.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.PropertyIsDirty += HandlePropertyIsDirty;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            // Retrieve data only on the first time
            if (mIsFirstLoad)
            {
                // The progress bar shows while the controller fetches the record by mId for this
                // batch day.
                IsLoading = true;

                var result = await mController.GetEditData(mId, mProdData, mBatchDay);
                HandleGetData(result);

                // The flag is cleared even when the load failed, so an error is shown once and the
                // load is not retried on the next resume; a cancelled load is.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Property setters that ran while the fragment was not resumed were dropped by the
            // IsResumed checks, so all four refreshes are repeated here.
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

            // Stops pending loads and saves so that their results do not arrive while the fragment
            // is in the background.
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_dailyinput_edit, menu);

            mMenuSave = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);

            mMenuDelete = menu.FindItem(Resource.Id.production_dailyinput_edit_menu_delete);
            mMenuDelete.SetTitle(Strings.App_Delete);

            // The menu may be created after OnResume has run its refreshes, so both items are set
            // here too.
            UpdateUiMenuSave();
            UpdateUiMenuDelete();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Compared by item id, because the selected item is not guaranteed to be the same
            // object as the stored reference.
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

        #region Events
        /// <summary>
        /// The isDirty argument is ignored: any reported change sets the flag, and the flag stays
        /// set for the rest of the edit.
        /// </summary>
        private void HandlePropertyIsDirty(IObjProperty property, bool isDirty)
        {
            // Check whether data is changed
            IsDirty = true;
        }

        private void HandleAfterPropertyChanged(IObjProperty property)
        {
            // The controller updates dependent values in Data for the changed property's metadata
            // id, then the adapter rebinds every row so they appear.
            var relatedColumns = mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data);

            mAdapter.NotifyDataSetChanged();
        }

        private void HandleGetData(MilezoEventArgs<DeadBirdData<TData>> e)
        {
            // Only Success and Error are handled; any other state, such as a cancelled load,
            // leaves Data and the UI unchanged.
            switch (e.State)
            {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        protected void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Without an activity, nothing can close, and the success toast is skipped as
                    // well.
                    if (Activity == null)
                        break;

                    // Back to previous page
                    Activity.Finish();

                    // Shown after Finish, so the toast appears over the previous page.
                    ShowSuccess(ProductionsStrings.DailyInput_InputSaved, 0, ToastLength.Long);
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleRemoveData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Back to previous page
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
        #endregion

        #region Modified Normal Methods
        protected async virtual void SetData()
        {
            // Takes the error info of the first row in an error state, in dictionary order, and
            // shows only that one message.
            var keyValuePair = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();

            if (keyValuePair != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, keyValuePair.Message, Strings.App_OK);
                return;
            }

            // Ask user if the input data is from integration
            if (mController.IsBFNIntegrated(this.Data.ModelData.Model))
            {
                // Runs only when the user picks Yes, and performs the same update as the
                // non-integrated path.
                EventHandler<DialogClickEventArgs> posEvent = async (s, e) =>
                {
                    IsLoading = true;
                    var result = await mController.UpdateData(this.Data.ModelData, mProdData, mBatchDay);
                    HandleSetData(result);
                    IsLoading = false;
                };

                var msg = ProductionsStrings.BFNConnect_SaveData_WarningMsg;
                // Records synced from the integration get a message formatted with the dead-bird
                // title in place of the generic warning.
                if (mController.IsSyncFromBFN(this.Data.ModelData.Model))
                {
                    msg = string.Format(ProductionsStrings.BFNConnect_SaveInput_Msg, ProductionsStrings.DailyInput_DeadBird_Title);
                }

                CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title,
                    msg, Strings.App_Yes, posEvent, Strings.App_No);

                return;
            }

            IsLoading = true;
            // Saves the model data for the current production and batch day, showing the progress
            // bar while the request runs.
            var result1 = await mController.UpdateData(this.Data.ModelData, mProdData, mBatchDay);
            HandleSetData(result1);
            IsLoading = false;
        }

        /// <summary>
        /// Deleting skips the validation check that SetData does, since the edited values are
        /// discarded.
        /// </summary>
        protected void DeleteData()
        {
            // One handler serves both dialogs. It deletes by the record id from the arguments, not
            // by the loaded Data.
            EventHandler<DialogClickEventArgs> posEvent = async (s, e) =>
            {
                IsLoading = true;
                var result = await mController.DeleteData(mId);
                HandleRemoveData(result);
                IsLoading = false;
            };

            // Ask user if the input data is from integration
            if (mController.IsBFNIntegrated(this.Data.ModelData.Model))
            {
                var msg = ProductionsStrings.BFNConnect_SaveData_WarningMsg;

                if (mController.IsSyncFromBFN(Data.ModelData.Model))
                {
                    msg = string.Format(ProductionsStrings.BFNConnect_DeleteInput_Msg, ProductionsStrings.DailyInput_DeadBird_Title);
                }

                CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title,
                    msg, Strings.App_Yes, posEvent, Strings.App_No);

                return;
            }

            // Ask user to delete
            CreateAndShowAlert(Strings.App_Confirmation, Strings.App_AreYouSure_Delete,
                Strings.App_OK, posEvent, Strings.App_Cancel);
        }
        #endregion
    }
}
