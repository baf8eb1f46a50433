/*
 * Loads a new treatment model for a location through a controller, shows it in a RecyclerView
 * through the adapter, and on save blocks on any editing error before asking the controller to
 * create the record. OnCreate gets the controller and restores or starts state, OnCreateView
 * builds the adapter, OnResume subscribes to row events and runs the first load, and OnPause
 * cancels requests and unsubscribes. Scroll offsets, location id, the first-load flag, the data
 * and the view states go through the Bundle so a recreated fragment continues where it stopped.
 * The Data and IsLoading setters push changes to the views on the UI thread, and only while the
 * fragment is resumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;
using MILEZO.MOB.Plugins.Productions.Core.Activities.Treatments;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using Java.Util;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Add {
    /// <summary>
    /// Subclasses supply the controller and adapter for one treatment type.
    /// </summary>
    internal abstract class BaseTreatmentAddFragment<TData, TDataManager> :
        PropertyEditingFragment
        where TData : class, ITreatment, new()
        where TDataManager : IFarmContextModelManager<TData> {
        /// <summary>
        /// Stays true until a load returns without being cancelled. It is saved in the Bundle so a
        /// recreated fragment does not reload over restored data.
        /// </summary>
        private bool mIsFirstLoad = true;
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        /// <summary>
        /// Both stay -1 until OnSaveInstanceState reads offsets from a live RecyclerView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;
        private IMenuItem mMenuSave;

        protected BaseTreatmentController<TData, TDataManager> mController;
        protected BaseTreatmentAddAdapter<TData> mAdapter;
        private TreatmentData<TData> mData;
        private string mLocationId;
        private bool mIsLoading;
        /// <summary>
        /// Editing states keyed by string. They are handed to the adapter and read back on save to
        /// find errors.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Called once in OnCreate, before any state is restored, because restoring needs the
        /// controller.
        /// </summary>
        public abstract BaseTreatmentController<TData, TDataManager> GetController();
        /// <summary>
        /// Called in OnCreateView, after OnCreate has set Data, so implementations can read
        /// Data.ModelData.
        /// </summary>
        public abstract BaseTreatmentAddAdapter<TData> GetAdapter();

        public bool IsLoading {
            get { return mIsLoading; }
            set {
                if (mIsLoading != value) {
                    mIsLoading = value;

                    UpdateUiLoading();
                }
            }
        }

        public TreatmentData<TData> Data {
            get { return mData; }
            set {
                if (mData != value) {
                    mData = value;

                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading() {
            RunOnUiThread(() => {
                // Before resume the progress bar may not exist yet. OnResume calls this again, so
                // the bar catches up.
                if(IsResumed) {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData() {
            RunOnUiThread(() => {
                // The adapter exists only after OnCreateView. OnResume repeats this call so data
                // set earlier reaches the list.
                if(IsResumed && mAdapter != null) {
                    mAdapter.Datas = Data.ModelData;
                }
            });
        }

        public static Bundle CreateArgument(string locationId) {
            var arg = new Bundle();
            // The key matches the Arguments read in OnCreate.
            arg.PutString("mLocationId", locationId);

            return arg;
        }

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);

            // Without a view, the scroll offsets already saved are kept.
            if(mRecyclerView != null) {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns Data into a string. RestoreInstance in OnCreate reverses this.
            outState.PutString("Data", mController.SaveInstanceState(Data));

            if(mAdapter != null) {
                // Takes the adapter's current states so edits made on screen are saved.
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            mController = GetController();

            ActionBarTitle = mController.Title;

            if(savedInstanceState != null) {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mLocationId = savedInstanceState.GetString("mLocationId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                // Cleared, as OnPause cancelled any request; UpdateUiLoading skips it until resume.
                IsLoading = false;
                // The setter's UI update does nothing here because the fragment is not resumed
                // yet.
                Data = mController.RestoreInstance(savedInstanceState.GetString("Data"));
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            } else {
                // A fresh start reads the location id that CreateArgument stored.
                mLocationId = Arguments.GetString("mLocationId");

                Data = new TreatmentData<TData>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.fragment_production_activity, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.production_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.production_activity_recyclerview);

            Adapter = mAdapter = GetAdapter();
            // Restored or empty editing states go to the adapter before it is attached.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            HasOptionsMenu = true;

            return view;
        }

        public override async void OnResume() {
            base.OnResume();

            // Subscribed on every resume and removed in OnPause, so each handler stays attached
            // only once.
            mAdapter.RowClicked += HandleRowClick;
            mAdapter.AfterPropertyChanged += HandleAfterPropertyChanged;

            if(mIsFirstLoad) {
                IsLoading = true;
                // If the fragment pauses while this is awaited, OnPause cancels the request.
                var evt = await mController.GetAddData(mLocationId);

                HandleGetData(evt);
                // The flag is cleared only after the load returns, unless it was cancelled.
                mIsFirstLoad = evt.IsCancelled;
                IsLoading = false;
            }

            // Both views are refreshed, whether or not a load ran, to show state set while paused.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause() {
            base.OnPause();
            // Requests are cancelled first, so an awaited load comes back cancelled and is retried
            // on the next resume.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
            mAdapter.AfterPropertyChanged -= HandleAfterPropertyChanged;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) {
            inflater.Inflate(Resource.Menu.menu_production_activity_add, menu);

            mMenuSave = menu.FindItem(Resource.Id.production_activity_add_menu_save);

            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item) {
            // mMenuSave is assigned in OnCreateOptionsMenu.
            if(mMenuSave.ItemId == item.ItemId) {
                // Any editing error blocks saving. Only the first error found is shown, in the
                // dictionary's enumeration order.
                var error = mViewStates
                            .Where(vs => vs.Value.HasError)
                            .Select(vs => vs.Value.ErrorInfo)
                            .FirstOrDefault();

                if(error != null) {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }

                else {
                    SetData();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The controller returns the ids of properties affected by this change, and only those
        /// rows are refreshed.
        /// </summary>
        protected virtual void HandleAfterPropertyChanged(MILEZO.MOB.Data.Property.IObjProperty property) {
            var propChangedList = mController.HandleOnPropertyChanged(property.Metadata.Id, Data.ModelData);

            mAdapter.NotifyPropertyChanged(propChangedList);
        }

        private void HandleGetData(MilezoEventArgs<TreatmentData<TData>> e) {
            switch(e.State) {
                // States other than Success and Error leave Data unchanged and show nothing.
                case ResultState.Success: {
                    Data = e.Data;

                    break;
                }

                case ResultState.Error: {
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

                    break;
                }
            }
        }

        private async void SetData() {
            // Ignores a second save tap while a load or save is running.
            if(IsLoading) {
                return;
            }
            IsLoading = true;
            var evt = await mController.CreateData(Data.ModelData);

            HandleSetData(evt);
            IsLoading = false;
        }

        private void HandleSetData(MilezoEventArgs e) {
            switch(e.State) {
                case ResultState.Success: {
                    // On success the fragment returns Ok to the caller and closes. The null checks
                    // cover a fragment detached during the await.
                    Activity?.SetResult(Result.Ok, new Intent());
                    Activity?.Finish();

                    break;
                }

                case ResultState.Error: {
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);

                    break;
                }
            }
        }
    }
}
