/*
 * Provides the add screen for a move-out record at one location. It shows the record's properties
 * in a list the user can edit, loads a new record through a controller the first time the screen
 * resumes, and saves it from the menu. Before saving it checks the editing states for errors and
 * compares the entered animal count with the total bird count, to decide whether the house should
 * also be marked empty. OnCreate must set the controller and Data before OnCreateView builds the
 * adapter from Data. Lifecycle steps and the Data and IsLoading setters all reach the screen only
 * through UI-thread posts that check IsResumed.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add {

    /// <summary>
    /// Subclasses fix the four generic types, which pair the move-out and house-empty models with
    /// their managers, and supply the controller and the adapter.
    /// </summary>
    internal abstract class BaseMoveOutAddFragment<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager> : PropertyEditingFragment
        where TData : class, MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.IMoveOut, new()
        where TDataManager : IFarmContextModelManager<TData>
        where THouseEmptyData : class, MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty.IHouseEmpty, new()
        where THouseEmptyDataManager : IFarmContextModelManager<THouseEmptyData> {

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        /// <summary>
        /// Cleared only after a load finishes without being cancelled; it is saved with the
        /// instance state and restored from it.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// These stay -1 until OnSaveInstanceState reads real offsets from the recycler view;
        /// OnCreateView applies whichever values are present.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        protected IMenuItem mMenuSave;
        /// <summary>
        /// Set once in OnCreate; every later lifecycle step and every save goes through it.
        /// </summary>
        protected BaseMoveOutController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager> mController;
        protected BaseMoveOutAddAdapter<TData> mAdapter;
         
        /// <summary>
        /// Assign through the Data property so the adapter is refreshed.
        /// </summary>
        private MoveOutData<TData> mData;
        private string mLocationId;
        private bool mIsLoading;

        // --------------------------------------------------
        //  Member fields
        // --------------------------------------------------

        protected Dictionary<string, PropertyEditingState> mViewStates;

        // --------------------------------------------------
        //  Abstract methods
        // --------------------------------------------------

        public abstract BaseMoveOutController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager> GetController();

        /// <summary>
        /// Called from OnCreateView; the implementations shown build the adapter from
        /// Data.ModelData, so Data must already be set.
        /// </summary>
        public abstract BaseMoveOutAddAdapter<TData> GetAdapter();


        // --------------------------------------------------
        //  Member properties
        // --------------------------------------------------

        public bool IsLoading {
            get => mIsLoading;
            // Assigning the same value does nothing; only a real change posts a progress-bar
            // update.
            set {
                if (mIsLoading != value) {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        public MoveOutData<TData> Data {
            get => mData;
            set {
                // The check is by reference, so mutating the current instance does not refresh the
                // list. Values set before the fragment resumes are shown by the explicit
                // UpdateUiData call in OnResume.
                if (!ReferenceEquals(mData, value)) {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading() {

            RunOnUiThread(() => {

                // IsResumed is checked inside the posted action, so updates made during OnCreate
                // or after OnPause are dropped, and OnResume repeats them.
                if (IsResumed) {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }

            });
        }

        private void UpdateUiData() {

            RunOnUiThread(() => {

                if (IsResumed && mAdapter != null) {
                    // The adapter receives only the model data, not the whole MoveOutData wrapper.
                    mAdapter.Datas = Data.ModelData;
                }

            });
        }

        private void UpdateUiMenuSave() {

            RunOnUiThread(() => {

                if (IsResumed && mMenuSave != null) {
                    // Save stays disabled unless the controller reports write permission.
                    mMenuSave.SetEnabled(mController.HasWritePermission);
                }

            });

        }

        // --------------------------------------------------
        //  Static methods
        // --------------------------------------------------

        public static Bundle CreateArgument(string locationId) {

            // create arguments
            Bundle bundle = new Bundle();
            // The same key is read back from Arguments in OnCreate and is reused for the saved
            // instance state.
            bundle.PutString("mLocationId", locationId);

            return bundle;
        }

        // --------------------------------------------------
        //  Override methods
        // --------------------------------------------------

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);

            // compute scroll of recycle
            if (mRecyclerView != null) {
                // Offsets are read at save time. If no recycler view exists yet, the previous
                // values are written, which are -1 at first.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns Data into a string here, and RestoreInstance in OnCreate
            // rebuilds it.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            if (mAdapter != null) {
                // Takes the adapter's current dictionary so that edits made since OnCreateView are
                // saved.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            // create controller
            mController = GetController();
            // The title and RestoreInstance below both depend on the controller, so it is created
            // first.
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null) {

                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mLocationId = savedInstanceState.GetString("mLocationId");
                // "mIsFirstLoad" is written to outState, so a fragment saved before its first load
                // finished reloads data.
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // The saved loading flag is ignored, so a restored fragment starts with the
                // progress bar hidden. Whether to fetch again depends on mIsFirstLoad.
                IsLoading = false;
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else {

                // get arguments
                mLocationId = Arguments.GetString("mLocationId");

                // create new data
                Data = new MoveOutData<TData>();
                // A new, empty dictionary that OnCreateView will share with the adapter.
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            View view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

            // progress bar
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);

            // recycle view
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            this.Adapter = mAdapter = GetAdapter();
            // The dictionary is shared by reference, so states the adapter records are visible to
            // OnOptionsItemSelected.
            mAdapter.ViewStates = mViewStates; // add stored view state

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

             
            // options menu
            HasOptionsMenu = true;

            return view;
        }

        public async override void OnResume() {
            base.OnResume();

            // OnPause removes both handlers, so each resume adds exactly one of each.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;
             
            if (mIsFirstLoad) {  

                IsLoading = true;

                // get data
                var e = await mController.GetAddData(mLocationId);
                // On success, Data is replaced (and the list refreshed if resumed). On error, an
                // alert is shown. Any other state leaves Data as it was.
                HandleGetData(e);

                // Stays set when the request was cancelled by OnPause, so the next resume fetches
                // again.
                mIsFirstLoad = e.IsCancelled;
                IsLoading = false;
            }

            // These refresh calls cover resumes that skip the load, and setter calls that ran
            // while the fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause() {
            base.OnPause();

            // Cancelling here is what makes e.IsCancelled true in a pending OnResume load.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;

        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) {

            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);

            // Kept so OnOptionsItemSelected can compare item ids and UpdateUiMenuSave can enable
            // the item.
            mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);

            UpdateUiMenuSave();
        }

        public override bool OnOptionsItemSelected(IMenuItem item) {

            // Example with TotalBird 100: an entry of 120 first shows an excess warning and
            // continues only on OK; 100 goes straight to the empty-house question; 80 saves
            // without marking the house empty.
            if (mMenuSave.ItemId == item.ItemId) {

                // check if there is errors
                var errorInfo = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (errorInfo != null) {
                    CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message, Strings.App_OK);
                }
                else if (Data.ModelData.Model.NumberOfAnimals.Value > Data.ModelData.Model.TotalBird) {
                    var eventHandler = new EventHandler<DialogClickEventArgs>((obj, e) => {
                        // The warning is dismissed by its tag before the empty-house dialog is
                        // shown.
                        DismissDialogWithTag((AlertDialogFragment)obj, "dialog1");

                        // check if data should be set complete or incomplete
                        CheckIfEmptyHouseRequired();
                    });
                    var dialog = CreateAlert(Strings.App_Warning_Title, ProductionsStrings.MoveOut_ExceedBirdCountWarning, Strings.App_OK, eventHandler, Strings.App_Cancel);
                    ShowDialogWithTag(dialog, "dialog1");
                }
                else if (Data.ModelData.Model.NumberOfAnimals.Value == Data.ModelData.Model.TotalBird) {

                    // check if data should be set complete or incomplete
                    CheckIfEmptyHouseRequired();
                }
                else {

                    // there is no errors
                    SetData(false);
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }


        private void CheckIfEmptyHouseRequired() {

            // Both callers shown reach this point with the count at or above TotalBird. Only the
            // Yes button has a handler, and it saves with the house-empty flag set.
            if (Data.ModelData.Model.NumberOfAnimals.Value >= Data.ModelData.Model.TotalBird) {
                var eventHandler = new EventHandler<DialogClickEventArgs>((obj, e) => {
                    SetData(true);
                });
                var dialog = CreateAlert(Strings.App_Warning_Title, ProductionsStrings.MoveOut_HouseEmptyWarning, Strings.App_Yes, eventHandler, Strings.App_No);
                ShowDialogWithTag(dialog, "dialog2");
            }
            else {
                SetData(false);
            }
        }
         

        // --------------------------------------------------
        //  Protected methods
        // --------------------------------------------------

        protected virtual void HandleAfterPropertyChanged(IObjProperty property) {

            // check if properties need to revalidate
            var ids = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);
            mAdapter.NotifyPropertyChanged(ids);
        }

        private void HandleGetData(MilezoEventArgs<MoveOutData<TData>> e) {
            switch (e.State) {
                case ResultState.Success:
                    Data = e.Data;
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        protected async void SetData(bool isSetHouseEmpty) {
            // Ignores a second save request while a load or a save is running.
            if (IsLoading) {
                return;
            }

            // For records the controller reports as BFN-integrated, the user must confirm before
            // anything is saved.
            if (mController.IsBFNIntegrated(Data.ModelData.Model)) {

                // show alert for integrating data to BFN 

                var eventHandler = new EventHandler<DialogClickEventArgs>(async (s, e) => {
                    // Loading is set only after the user confirms, so the guard above does not
                    // cover the time the dialog is open.
                    IsLoading = true;

                    var data = await mController.CreateData(Data.ModelData, isSetHouseEmpty);
                    HandleSetData(data);

                    IsLoading = false;
                });

                CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, ProductionsStrings.BFNConnect_SaveData_WarningMsg, Strings.App_Yes, eventHandler, Strings.App_No);
            }
            else {

                // save data without BFN
                IsLoading = true;

                var data = await mController.CreateData(Data.ModelData, isSetHouseEmpty);
                HandleSetData(data);

                IsLoading = false;
            }
        }

        private void HandleSetData(MilezoEventArgs e) {
            switch (e.State) {
                case ResultState.Success:
                    // Activity can be null if the fragment was detached while the save was
                    // awaited. On success the host closes with Result.Ok.
                    if (Activity != null) {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

    }
}
