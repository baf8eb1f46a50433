/*
 * Screen for entering a new cleaning record for a location. It gets the record from a controller
 * resolved from the app container, shows its properties in a RecyclerView through
 * CleaningNewAdapter, and sends it back through the controller when the save menu item is chosen.
 * Changes to loading and data go through the IsLoading and Data setters, which update the progress
 * bar and adapter on the UI thread, but only while the fragment is resumed. OnSaveInstanceState
 * serializes the data, per-property editing states, scroll offsets and first-load flag, and
 * OnCreate restores them. OnResume subscribes to row clicks, and OnPause unsubscribes and cancels
 * pending controller requests, so those two must stay paired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MILEZO.MOB.Core;
using MILEZO.MOB.Plugins.Houses.Core.Activities.Cleanings;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings
{
    public class CleaningNewFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        private IMenuItem mMenuSave;

        private CleaningAddController mController;
        private CleaningNewAdapter mAdapter;

        /// <summary>
        /// Location whose cleaning is loaded; it comes from the NewInstance arguments and is then
        /// carried in saved state.
        /// </summary>
        private string mLocationId;
        /// <summary>
        /// Stays true until a load finishes without being cancelled, and is saved so a recreated
        /// fragment still loads when needed.
        /// </summary>
        private bool mIsFirstLoad;

        /// <summary>
        /// Editing state per property key; it is handed to the adapter, read back from it on save,
        /// and checked for errors before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary>
        /// Scroll offsets captured in OnSaveInstanceState and applied to the list's children in
        /// OnCreateView; -1 is their value before any capture.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // UI refresh runs only when the flag actually changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<LocationCleaning> mData;
        public ModelData<LocationCleaning> Data
        {
            get { return mData; }
            set
            {
                // Only a different value is pushed to the adapter.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading()
        {
            // Setters are also called after awaits, so the view work is posted to the UI thread;
            // while not resumed the update is skipped, and OnResume calls both update methods
            // again to apply it.
            RunOnUiThread(new Action(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            }));
        }

        private void UpdateUiData()
        {
            RunOnUiThread(new Action(() =>
            {
                // The adapter is null until OnCreateView has run.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            }));
        }

        public static CleaningNewFragment NewInstance(string locationId)
        {
            var fragment = new CleaningNewFragment();
            var args = new Bundle();
            // These keys are read back in OnCreate; mIsFirstLoad starts true so the first resume
            // loads from the server.
            args.PutString("mLocationId", locationId);
            args.PutBoolean("mIsFirstLoad", true);
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // If the view was never created, the offsets captured last time are saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);
            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", Data.Serialize());

            if (mAdapter != null)
            {
                // Take the adapter's current states so in-progress edits survive recreation.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<CleaningAddController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                mLocationId = savedInstanceState.GetString("mLocationId");
                // A load that was running when state was saved does not continue into this
                // instance, so the spinner starts off.
                IsLoading = false;

                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<LocationCleaning>>();
                // Properties are replaced with ones the controller builds from the deserialized
                // model.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mLocationId = Arguments.GetString("mLocationId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                // Empty data until the first load in OnResume replaces it.
                Data = new ModelData<LocationCleaning>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);

            // Both the base Adapter and the field get the same adapter; it starts from the current
            // data and restored view states.
            Adapter = mAdapter = new CleaningNewAdapter(mData, mController);
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            // Reapply the offsets that were saved before recreation.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Without this flag OnCreateOptionsMenu is not called and there is no save item.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // Removed again in OnPause, so the handler is attached once per resume.
            mAdapter.RowClicked += HandleRowClick;

            // Only the first resume loads from the server, or the next one when a pause cancelled
            // that load; later resumes reuse restored or already loaded data.
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetData(mLocationId);
                // Data changes only on success; an error shows an alert, and any other state
                // leaves the data as it was.
                HandleGetData(result);
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Reapply state whose updates were skipped while the fragment was not resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Cancelling here lets an awaited load in OnResume finish as cancelled, which keeps
            // mIsFirstLoad true for the next resume.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_house_activity_add, menu);
            mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Only the first error found in the dictionary is shown, and nothing is saved
                // until no view state has an error.
                var error = mViewStates
                    .Where(vs => vs.Value.HasError)
                    .Select(vs => vs.Value.ErrorInfo)
                    .FirstOrDefault();

                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<LocationCleaning>> e)
        {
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

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Activity can be null if the fragment was detached before the save returned;
                    // otherwise the host closes with an Ok result.
                    if (Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // Blocks a second save, and also blocks saving while the initial load is still
            // running.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var result = await mController.SetData(Data);
            HandleSetData(result);
            IsLoading = false;
        }
    }
}
