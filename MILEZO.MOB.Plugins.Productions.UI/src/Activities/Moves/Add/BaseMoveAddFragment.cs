/*
 * Drives the screen that adds a poultry move for one location, leaving the concrete controller and
 * adapter to subclasses through GetController and GetAdapter. OnCreate gets the controller and
 * either restores the saved state or reads the location id from the arguments. OnCreateView then
 * builds the adapter from Data, and OnResume loads the add data through the controller once.
 * Pressing Save checks the editing states for errors and compares the entered animal count with
 * the bird count before the controller creates the record. The IsLoading and Data setters push
 * changes to the progress bar and adapter only while the fragment is resumed, so OnResume pushes
 * both again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.Common.Activities.Moves;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveIns;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Moves;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Moves.Add
{
    /// <summary>
    /// The HouseEmpty and MoveIn type pairs are not used directly here; they only pass through to
    /// the controller type.
    /// </summary>
    internal abstract class BaseMoveAddFragment<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager, TMoveInData, TMoveInDataManager> : PropertyEditingFragment
        where TData : class, IMove, new()
        where TDataManager : IFarmContextModelManager<TData>
        where THouseEmptyData : class, IHouseEmpty, new()
        where THouseEmptyDataManager : IFarmContextModelManager<THouseEmptyData>
        where TMoveInData : class, IMoveIn, new()
        where TMoveInDataManager : IFarmContextModelManager<TMoveInData>
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        /// <summary>
        /// Stays true until a load through GetAddData has run to a result that was not cancelled,
        /// and is saved with the instance state.
        /// </summary>
        private bool mIsFirstLoad = true;
        /// <summary>
        /// Scroll offsets of the list, captured in OnSaveInstanceState and passed back to the
        /// RecyclerView in OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        protected IMenuItem mMenuSave;
        protected BaseMoveController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager, TMoveInData, TMoveInDataManager> mController;
        protected BaseMoveAddAdapter<TData> mAdapter;
        private MoveData<TData> mData;
        private string mLocationId;
        private bool mIsLoading;

        /// <summary>
        /// Editing state of each property row, keyed by string. It is handed to the adapter, read
        /// on save to find the first error, and stored as a serialized string.
        /// </summary>
        protected Dictionary<string, PropertyEditingState> mViewStates;

        public abstract BaseMoveController<TData, TDataManager, THouseEmptyData, THouseEmptyDataManager, TMoveInData, TMoveInDataManager> GetController();

        public abstract BaseMoveAddAdapter<TData> GetAdapter();

        /// <summary>
        /// The setter reacts only to a real change, so setting the same value twice does not touch
        /// the progress bar again.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return this.mIsLoading;
            }
            set
            {
                if (this.mIsLoading != value)
                {
                    this.mIsLoading = value;
                    this.UpdateUiLoading();
                }
            }
        }

        /// <summary>
        /// A different MoveData assigned here is pushed into the adapter rows through UpdateUiData.
        /// </summary>
        public MoveData<TData> Data
        {
            get
            {
                return this.mData;
            }
            set
            {
                if (this.mData != value)
                {
                    this.mData = value;
                    this.UpdateUiData();
                }
            }
        }

        /// <summary>
        /// Posted to the UI thread because the setter is also reached after awaits. While the
        /// fragment is not resumed nothing changes here, and OnResume calls this again.
        /// </summary>
        private void UpdateUiLoading()
        {
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed)
                {
                    this.mProgressBar.Visibility = (this.IsLoading ? ViewStates.Visible : ViewStates.Gone);
                }
            });
        }

        /// <summary>
        /// Does nothing before OnCreateView has made the adapter or while paused, so Data set in
        /// OnCreate reaches the rows only through the call in OnResume.
        /// </summary>
        private void UpdateUiData()
        {
            this.RunOnUiThread(() =>
            {
                if (this.IsResumed && this.mAdapter != null)
                {
                    this.mAdapter.Datas = this.Data.ModelData;
                }
            });
        }

        /// <summary>
        /// The key matches the one OnCreate reads from Arguments and the one OnSaveInstanceState
        /// writes, so both paths find the location id the same way.
        /// </summary>
        public static Bundle CreateArgument(string locationId)
        {
            Bundle args = new Bundle();
            args.PutString("mLocationId", locationId);
            return args;
        }

        public override void OnSaveInstanceState(Android.OS.Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Without a list view the offsets already held, whether restored or initial, are saved
            // again unchanged.
            if (this.mRecyclerView != null)
            {
                this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
                this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mLocationId", this.mLocationId);
            outState.PutBoolean("IsLoading", this.IsLoading);
            outState.PutBoolean("mIsFirstLoad", this.mIsFirstLoad);
            // The controller turns Data into a string so it can go into the Bundle, and OnCreate
            // turns it back with RestoreInstance.
            outState.PutString("Data", this.mController.SaveInstanceState(this.Data));
            // The adapter's current ViewStates are copied back first so edits made since
            // OnCreateView are the ones serialized.
            if (this.mAdapter != null)
            {
                this.mViewStates = this.mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", this.mViewStates.Serialize());
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller must exist before the restore path below, which needs it to rebuild
            // Data.
            this.mController = this.GetController();
            this.mController.IsEdit = false;
            this.ActionBarTitle = mController.Title;
            if (savedInstanceState != null)
            {
                this.mScrollX = savedInstanceState.GetInt("mScrollX");
                this.mScrollY = savedInstanceState.GetInt("mScrollY");
                this.mLocationId = savedInstanceState.GetString("mLocationId");
                // "mIsFirstLoad" is written in OnSaveInstanceState, so a first load that had not
                // finished runs again after a restore. Otherwise the restored Data is used.
                this.mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // Pending requests were cancelled in OnPause, so loading starts as false and
                // OnResume sets it again when it loads.
                this.IsLoading = false;
                this.Data = this.mController.RestoreInstance(savedInstanceState.GetString("Data"));
                this.mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                // A new empty MoveData is set here because GetAdapter in OnCreateView builds the
                // adapter from Data.ModelData.
                this.mLocationId = this.Arguments.GetString("mLocationId");
                this.Data = new MoveData<TData>();
                this.mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);
            this.mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
            this.mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            // The adapter is stored both in the base class Adapter property and in mAdapter, which
            // the rest of this class uses.
            this.Adapter = this.mAdapter = this.GetAdapter();
            this.mAdapter.ViewStates = this.mViewStates;
            this.mRecyclerView.SetAdapter(this.mAdapter);
            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            this.mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            this.mRecyclerView.OffsetChildrenVertical(mScrollY);
            this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            this.HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Handlers are added on each resume and removed in OnPause, so a row event is handled
            // once and never while paused.
            this.mAdapter.RowClicked += this.HandleRowClick;
            this.mAdapter.AfterPropertyChanged += this.HandleAfterPropertyChanged;
            if (this.mIsFirstLoad)
            {
                this.IsLoading = true;
                // The awaited call resumes on the UI thread's context, and HandleGetData may set
                // Data or show an error alert.
                MilezoEventArgs<MoveData<TData>> task = await this.mController.GetAddData(this.mLocationId);
                this.HandleGetData(task);
                // This is cleared only after the data is handled. If the fragment pauses during
                // the await, the request is cancelled and the flag stays set for the next resume.
                this.mIsFirstLoad = task.IsCancelled;
                this.IsLoading = false;
            }
            this.UpdateUiData();
            this.UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Cancelling here stops pending load and save requests from completing after the
            // fragment leaves the screen.
            this.mController.CancelAllRequests();
            this.mAdapter.RowClicked -= this.HandleRowClick;
            this.mAdapter.AfterPropertyChanged -= this.HandleAfterPropertyChanged;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);
            this.mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);
            mMenuSave.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (this.mMenuSave.ItemId == item.ItemId)
            {
                // Only the first view state that reports an error is shown, and nothing is saved
                // while any error remains.
                var hasErrVM = this.mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (hasErrVM != null)
                {
                    this.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, hasErrVM.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                }
                else if (this.Data.ModelData.Model.NumberOfAnimals.Value > this.Data.BirdCount.Total)
                {
                    EventHandler<Android.Content.DialogClickEventArgs> yesHandler = (object obj, Android.Content.DialogClickEventArgs e) =>
                    {
                        this.DismissDialogWithTag((AlertDialogFragment)obj, "dialog1");
                        this.CheckIfEmptyHouseRequired();
                    };

                    AlertDialogFragment fragmentYesNo = this.CreateAlert(MILEZO.MOB.Core.Resources.Strings.App_Warning_Title, ProductionsStrings.Move_ExceedBirdCountWarning, MILEZO.MOB.Core.Resources.Strings.App_OK, yesHandler, MILEZO.MOB.Core.Resources.Strings.App_Cancel);
                    this.ShowDialogWithTag(fragmentYesNo, "dialog1");
                }
                else if (this.Data.ModelData.Model.NumberOfAnimals.Value == this.Data.BirdCount.Total)
                {
                    this.CheckIfEmptyHouseRequired();
                }
                else
                {
                    this.SetData(false);
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// It is reached only after the count checks above, so the else branch is taken only if the
        /// counts changed in between. Yes saves and marks the house empty, No saves without marking
        /// it, and Cancel saves nothing.
        /// </summary>
        private void CheckIfEmptyHouseRequired()
        {
            if (this.Data.ModelData.Model.NumberOfAnimals.Value >= this.Data.BirdCount.Total)
            {
                EventHandler<Android.Content.DialogClickEventArgs> yesHandler = (object obj, Android.Content.DialogClickEventArgs e) =>
                {
                    this.SetData(true);
                };
                EventHandler<Android.Content.DialogClickEventArgs> noHandler = (object obj, Android.Content.DialogClickEventArgs e) =>
                {
                    this.SetData(false);
                };

                AlertDialogFragment fragmentYesNo = this.CreateAlert(MILEZO.MOB.Core.Resources.Strings.App_Warning_Title, ProductionsStrings.Move_HouseEmptyWarning, MILEZO.MOB.Core.Resources.Strings.App_Yes, yesHandler, MILEZO.MOB.Core.Resources.Strings.App_No, noHandler, MILEZO.MOB.Core.Resources.Strings.App_Cancel);
                this.ShowDialogWithTag(fragmentYesNo, "dialog2");
            }
            else
            {
                this.SetData(false);
            }
        }

        /// <summary>
        /// The controller updates Data for the changed property id and returns the ids of the rows
        /// that depend on it, and only those rows are refreshed.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(MILEZO.MOB.Data.Property.IObjProperty property)
        {
            List<string> propertyColIds = this.mController.HandleOnPropertyChanged(property.Metadata.Id, this.Data);
            this.mAdapter.NotifyPropertyChanged(propertyColIds);
        }

        /// <summary>
        /// Success replaces Data, and Error shows the error message. Any other state, such as a
        /// cancelled request, leaves Data as it was.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<MoveData<TData>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    this.Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }

        /// <summary>
        /// While a load or save is already running the call is ignored, so pressing Save again does
        /// not start a second create.
        /// </summary>
        protected async void SetData(bool isSetHouseEmpty)
        {
            if (this.IsLoading)
            {
                return;
            }
            // When the controller's IsBFNIntegrated check is true for the model, the user must
            // confirm first. Only Yes runs the create, and No has no handler, so nothing is saved.
            if (this.mController.IsBFNIntegrated(this.Data.ModelData.Model))
            {
                EventHandler<Android.Content.DialogClickEventArgs> yesHandler = async (object s, Android.Content.DialogClickEventArgs e) =>
                {
                    this.IsLoading = true;
                    MilezoEventArgs task = await this.mController.CreateData(this.Data.ModelData, isSetHouseEmpty);
                    this.HandleSetData(task);
                    this.IsLoading = false;
                };

                this.CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, ProductionsStrings.BFNConnect_SaveData_WarningMsg, MILEZO.MOB.Core.Resources.Strings.App_Yes, yesHandler, MILEZO.MOB.Core.Resources.Strings.App_No);
            }
            else
            {
                this.IsLoading = true;
                MilezoEventArgs task = await this.mController.CreateData(this.Data.ModelData, isSetHouseEmpty);
                this.HandleSetData(task);
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// On success the activity returns Result.Ok with an empty intent and closes, but only if
        /// the fragment is still attached. On error an alert is shown and the screen stays open for
        /// changes.
        /// </summary>
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    if (this.Activity != null)
                    {
                        this.Activity.SetResult(Result.Ok, new Intent());
                        this.Activity.Finish();
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    this.CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message, MILEZO.MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }
    }
}
