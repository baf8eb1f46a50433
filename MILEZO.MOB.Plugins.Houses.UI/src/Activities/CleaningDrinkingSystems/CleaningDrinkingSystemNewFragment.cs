/*
 * Loads a new cleaning-drinking-system record for a location from a controller, shows its
 * properties in a RecyclerView through an adapter, and submits it from a save menu item. The Data
 * and IsLoading setters push changes to the adapter and progress bar on the UI thread, but only
 * while the fragment is resumed, so OnResume re-applies both after it fetches. The fetch runs in
 * OnResume while mIsFirstLoad is set, and OnPause cancels the controller's pending requests.
 * Scroll offsets, location id, the flag, the serialized data and the per-property view states go
 * through the saved-instance bundle. OnCreate must resolve mController before restoring, because
 * the restored model's properties are rebuilt through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V7.Widget;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems
{
    public class CleaningDrinkingSystemNewFragment : MILEZO.MOB.UI.Property.UI.PropertyEditingFragment
    {
        private MILEZO.MOB.UI.Widget.MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private Android.Views.IMenuItem mMenuSave;
        private Core.Activities.CleaningDrinkingSystems.CleaningDrinkingSystemAddController mController;
        private CleaningDrinkingSystemNewAdapter mAdapter;
        /// <summary>
        /// A value of -1 means no offset has been captured yet; OnSaveInstanceState overwrites both
        /// with the recycler's live offsets whenever a view exists.
        /// </summary>
        private int mScrollX = -1, mScrollY = -1;

        private string mLocationId;
        private bool mIsFirstLoad;
        /// <summary>
        /// Per-property editing state, handed to the adapter in OnCreateView and scanned for errors
        /// when save is pressed.
        /// </summary>
        private Dictionary<string, MILEZO.MOB.UI.Property.PropertyEditingState> mViewStates;
        private bool mIsLoading;
        private Data.Model.ModelData<Data.Locations.Activities.CleaningDrinkingSystems.LocationCleaningDrinkingSystem> mData;

        /// <summary>
        /// Only an actual change posts a UI update, so assigning the current value again does
        /// nothing.
        /// </summary>
        public bool IsLoading { get { return mIsLoading; } set { if (mIsLoading != value) { mIsLoading = value; UpdateUiLoading(); } } }
        /// <summary>
        /// Only a different value triggers UpdateUiData, which hands the model to the adapter.
        /// </summary>
        public Data.Model.ModelData<Data.Locations.Activities.CleaningDrinkingSystems.LocationCleaningDrinkingSystem> Data { get { return mData; } set { if (mData != value) { mData = value; UpdateUiData(); } } }

        private void UpdateUiLoading()
        {
            RunOnUiThread(() => {
                // Updates posted before the fragment is resumed are dropped, which also keeps
                // mProgressBar from being used before OnCreateView assigns it; OnResume calls this
                // again to catch up.
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                }
            });
        }
        private void UpdateUiData()
        {
            RunOnUiThread(() => {
                // The adapter is null until OnCreateView runs, so data set in OnCreate reaches it
                // through the adapter constructor instead.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        /// <summary>
        /// The argument keys match the ones OnCreate reads on a fresh start, and mIsFirstLoad is
        /// true so the first OnResume fetches the data.
        /// </summary>
        public static CleaningDrinkingSystemNewFragment NewInstance(string locationId)
        {
            var retval = new CleaningDrinkingSystemNewFragment();
            var args = new Bundle();
            args.PutString("mLocationId", locationId);
            args.PutBoolean("mIsFirstLoad", true);
            retval.Arguments = args;
            return retval;
        }
        #region Lifecycle
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            if (mRecyclerView != null)
            {
                // Offsets are read live only when a view exists; otherwise the values captured
                // earlier are written back unchanged.
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // After reading this back, OnCreate rebuilds the model's Properties from the model
            // through the controller.
            outState.PutString("Data", Data.Serialize());
            if (mAdapter != null)
            {
                // Takes the adapter's current states so edits survive recreation; without an
                // adapter, the dictionary set up in OnCreate is saved instead.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Resolved from the app container before the restore branch below, which needs it for
            // GetPropertiesWithData.
            mController = MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<Core.Activities.CleaningDrinkingSystems.CleaningDrinkingSystemAddController>();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                mLocationId = savedInstanceState.GetString("mLocationId");
                // A restored fragment starts out not loading; the restored mIsFirstLoad decides in
                // OnResume whether to fetch again.
                IsLoading = false;
                var data = savedInstanceState.GetString("Data").Deserialize<Data.Model.ModelData<Data.Locations.Activities.CleaningDrinkingSystems.LocationCleaningDrinkingSystem>>();
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, MILEZO.MOB.UI.Property.PropertyEditingState>>();
            }
            else
            {
                // On a fresh start the values come from NewInstance, and Data stays an empty model
                // until the fetch in OnResume replaces it.
                mLocationId = Arguments.GetString("mLocationId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                Data = new Data.Model.ModelData<Data.Locations.Activities.CleaningDrinkingSystems.LocationCleaningDrinkingSystem>();
                mViewStates = new Dictionary<string, MILEZO.MOB.UI.Property.PropertyEditingState>();
            }
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
        }
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var retval = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

            mProgressBar = retval.FindViewById<MILEZO.MOB.UI.Widget.MILEZOProgressBar>(Resource.Id.house_activity_progressbar);
            mRecyclerView = retval.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);

            // The same adapter is stored in the base class property and locally, and it is built
            // with the current Data and view states so restored edits appear.
            Adapter = mAdapter = new CleaningDrinkingSystemNewAdapter(mData, mController);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Shifts the children by the offsets captured in OnSaveInstanceState.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration(Activity, MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration.MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed so OnCreateOptionsMenu is called and the save item exists.
            HasOptionsMenu = true;
            return retval;
        }
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }
        public async override void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so row clicks are handled only while the
            // fragment is resumed.
            mAdapter.RowClicked += HandleRowClick;

            // The flag stays set when a pause cancelled the load, so the next resume fetches
            // again.
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var d = await mController.GetData(mLocationId);
                // On Ok this replaces Data, and on Error it shows an alert; any other state leaves
                // Data as it was.
                HandleGetData(d);
                mIsFirstLoad = d.IsCancelled;
                IsLoading = false;
            }

            // Setter calls made before the fragment was resumed were skipped, so the current data
            // and loading state are pushed again here.
            UpdateUiData();
            UpdateUiLoading();
        }
        public override void OnPause()
        {
            base.OnPause();
            // Cancelling here makes any awaited load come back cancelled, which keeps mIsFirstLoad
            // set for the next resume.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }
        #endregion
        #region EVENTS
        public override void OnCreateOptionsMenu(Android.Views.IMenu menu, Android.Views.MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_house_activity_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
            // The title comes from the shared app strings rather than the menu resource.
            mMenuSave.SetTitle(MILEZO.MOB.Core.Resources.Strings.App_Save);
        }
        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Takes the error of the first property state flagged HasError; dictionary order
                // is not defined, so with several errors the one shown is not fixed. Save goes
                // ahead only when no state has an error.
                var err = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (err != null)
                {
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, err.Message,
                        MOB.Core.Resources.Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                // The save item counts as handled whether it showed an error or started saving.
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion
        #region Functions
        private void HandleGetData(MilezoEventArgs<Data.Model.ModelData<Data.Locations.Activities.CleaningDrinkingSystems.LocationCleaningDrinkingSystem>> e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:
                    // Going through the setter also refreshes the adapter if the fragment is
                    // resumed.
                    Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
                        MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Ok:
                    // The activity can be gone by the time the save returns; in that case no
                    // result is set.
                    if (Activity != null)
                    {
                        // Returns Ok to the caller with an empty intent, then closes the screen.
                        Activity.SetResult(Android.App.Result.Ok, new Android.Content.Intent());
                        Activity.Finish();
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(MILEZO.MOB.Core.Resources.Strings.App_Error_Title, e.ErrData.Message,
                        MOB.Core.Resources.Strings.App_OK);
                    break;
            }
        }
        private async void SetData()
        {
            // Blocks a second submit while a load or save is running; tapping save twice quickly
            // sends only one request.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            // Sends the whole current model, including edits made through the adapter.
            var r = await mController.SetData(Data);
            HandleSetData(r);
            IsLoading = false;
        }

        #endregion
    }
}
