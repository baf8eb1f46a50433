/*
 * Drives the screen that creates a pest control entry for a location. OnCreate takes the location
 * id and an empty model from the arguments, or rebuilds model and per-row editing states from the
 * saved bundle. OnResume loads data from the controller on the first visit and pushes it to the
 * adapter through the Data and IsLoading setters. Those setters only apply to views while the
 * fragment is resumed, so OnResume re-applies both at its end. Saving first checks the shared
 * view-state dictionary for row errors, then sends Data to the controller and closes the activity
 * on success.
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
using Android.Graphics;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Plugins.Houses.Core.Activities.PestControls;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.PestControls
{
    public class PestControlNewFragment : PropertyEditingFragment
    {
        #region Non Bindable UI Objects

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        #endregion

        #region Controller

        private PestControlAddController mController;

        #endregion

        #region Activity Variables

        private PestControlNewAdapter mAdapter;

        #endregion

        #region Bundle Instance State

        private string mLocationId;
        /// <summary>
        /// Stays true until a load finishes without being cancelled, so a later resume retries the
        /// load.
        /// </summary>
        private bool mIsFirstLoad;

        /// <summary>
        /// -1 means no offset has been captured yet; OnSaveInstanceState records real values once
        /// the list exists.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        /// <summary>
        /// Shared with the adapter as its ViewStates. Save reads row errors from here.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        private ModelData<LocationPestControl> mData;
        private bool mIsLoading;

        #endregion

        #region Binded Properties

        public bool IsLoading {
            get { return mIsLoading; }
            set {
                if (mIsLoading != value) {
                    mIsLoading = value;

                    // Runs only on a real change, so repeated assignments of the same value do
                    // nothing.
                    UpdateUiLoading();
                }
            }
        }

        public ModelData<LocationPestControl> Data {
            get { return mData; }
            set {
                if (mData != value) {
                    mData = value;

                    // Compared by reference; assigning a new model instance always reaches the
                    // adapter.
                    UpdateUiData();
                }
            }
        }

        #endregion

        #region Binded Properties Helper Methods

        private void UpdateUiLoading()
        {
            RunOnUiThread(() => {
                // Before resume the progress bar may not be inflated yet. The value is applied
                // later by the calls at the end of OnResume.
                if (IsResumed) {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiData()
        {
            RunOnUiThread(() => {
                // mAdapter exists only after OnCreateView, so data set in OnCreate waits for
                // OnResume to reach the list.
                if (IsResumed && mAdapter != null) {
                    mAdapter.Datas = mData;
                }
            });
        }

        #endregion

        #region Instances

        public static PestControlNewFragment NewInstance(
            string locationId
        )
        {
            var fragment = new PestControlNewFragment();

            var args = new Bundle();
            args.PutString("mLocationId", locationId);
            // A new fragment always starts with a pending first load.
            args.PutBoolean("mIsFirstLoad", true);

            fragment.Arguments = args;

            return fragment;
        }

        #endregion

        #region Fragment LifeCycle

        /// <summary>
        /// Called to ask the fragment to save its current dynamic state.
        /// </summary>
        /// <param name="outState"></param>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are taken only while the list exists; otherwise the last stored values are
            // saved again.
            if (mRecyclerView != null) {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mLocationId", mLocationId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            outState.PutBoolean("IsLoading", IsLoading);

            // Serialized as a string. OnCreate deserializes it and rebuilds its properties.
            outState.PutString("Data", Data.Serialize());

            if (mAdapter != null) {
                // Takes the adapter's current row states, so edits and errors survive recreation.
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        /// <summary>
        /// Called to do initial creation of a fragment.
        /// </summary>
        /// <param name="savedInstanceState"></param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the app container and supplies the title, properties, load
            // and save calls.
            mController = AppState.Instance.Container.GetInstance<PestControlAddController>();

            ActionBarTitle = mController.Title;

            if (savedInstanceState != null) {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                mLocationId = savedInstanceState.GetString("mLocationId");

                // Starts not loading after recreation. The restored mIsFirstLoad decides whether
                // OnResume loads again.
                IsLoading = false;

                var data = savedInstanceState.GetString("Data")
                    .Deserialize<ModelData<LocationPestControl>>();
                // Properties are rebuilt by the controller from the restored model rather than
                // taken from the saved string.
                data.Properties = mController.GetPropertiesWithData(data.Model);

                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates")
                    .Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else {
                mLocationId = Arguments.GetString("mLocationId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");

                // An empty model until the first load in OnResume replaces it.
                Data = new ModelData<LocationPestControl>();

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        /// <summary>
        /// Called when the fragment is no longer in use. This is called 
        /// after<see cref="!" /> OnDestroyView(), and before<see cref="!" /> OnDetach().
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Called to have the fragment instantiate its user interface view.
        /// </summary>
        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState
        )
        {
            var view = inflater.Inflate(Resource.Layout.fragment_house_activity, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.house_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.house_activity_recyclerview);

            // The adapter shares the same view-state dictionary, so the error check on save sees
            // edits made in the rows.
            Adapter = mAdapter = new PestControlNewAdapter(mData, mController) {
                ViewStates = mViewStates
            };

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

            // Applies the offsets restored from the bundle; on a fresh fragment both are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);

            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Required for OnCreateOptionsMenu to be called and the save item to appear.
            HasOptionsMenu = true;

            return view;
        }

        /// <summary>
        /// Called when the view previously created by <see cref="O:Fragment.OnCreateView" /> has
        /// been detached from the fragment.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Next<see cref="!" /> <see cref="M:Fragment.OnDestroy()" />
        /// </para>
        /// </remarks>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Called when the Fragment is visible to the user.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Subscribed here and removed in OnPause, so clicks are handled only while resumed.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad) {
                IsLoading = true;

                // Awaited on resume; IsLoading shows the progress bar during the call.
                var fbEventArgs = await mController.GetData(mLocationId);

                HandleGetData(fbEventArgs);

                // A cancelled result leaves the flag set so the next OnResume loads again; any
                // other outcome ends first-load handling.
                mIsFirstLoad = fbEventArgs.IsCancelled;

                IsLoading = false;
            }

            // Pushes values that were set while not resumed, for example data restored in
            // OnCreate.
            UpdateUiData();

            UpdateUiLoading();
        }

        /// <summary>
        /// Called when the Fragment is no longer resumed.
        /// </summary>
        /// <remarks>
        /// <para>Next<see cref="!" /> <see cref="M:Fragment.OnResume" />
        /// </para>
        /// </remarks>
        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled when the screen leaves the foreground. The
            // first-load flag above then keeps a retry pending.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        #endregion

        #region Menu Events

        /// <summary>
        /// Called when the menu for <see cref="BaseActivity"/> is created.
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="inflater"></param>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_house_activity_add, menu);
            // Kept so OnOptionsItemSelected can compare item ids.
            mMenuSave = menu.FindItem(Resource.Id.house_activity_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        /// <summary>
        /// Called when a menu item for <see cref="BaseActivity"/> is clicked.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId) {
                // Takes the first row with an error in dictionary enumeration order. Only that
                // message is shown, and nothing is saved.
                var errorInfo = mViewStates
                    .Where(vs => vs.Value.HasError)
                    .Select(vs => vs.Value.ErrorInfo)
                    .FirstOrDefault();

                if (errorInfo != null) {
                    CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message, Strings.App_OK);
                }
                else {
                    // The menu event is consumed whether the save runs or an alert is shown.
                    SetData();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        #endregion

        #region Event Handlers

        private void HandleGetData(MilezoEventArgs<ModelData<LocationPestControl>> e)
        {
            switch (e.State) {
            case ResultState.Success:
                Data = e.Data;
                break;

            // A warning result leaves Data unchanged and shows nothing.
            case ResultState.Warning:
                break;

            case ResultState.Error:
                CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State) {
            case ResultState.Success:
                // The fragment may already be detached when the await returns, so the result and
                // finish are set only while attached.
                if (Activity != null) {
                    Activity.SetResult(Result.Ok, new Intent());
                    Activity.Finish();
                }
                break;

            case ResultState.Warning:
                break;

            case ResultState.Error:
                CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                break;
            }
        }

        #endregion

        #region Data Operations

        private async void SetData()
        {
            // Ignores save taps while a load or save is in progress, so at most one save runs at a
            // time.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;

            var fbEventArgs = await mController.SetData(Data);

            HandleSetData(fbEventArgs);

            // Reset after every result, including errors, so the user can try saving again.
            IsLoading = false;
        }

        #endregion
    }
}
