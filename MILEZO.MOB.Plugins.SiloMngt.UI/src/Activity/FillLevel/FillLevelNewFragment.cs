/*
 * Fragment for entering a new fill level for a silo, created through NewInstance with a silo id
 * and a first-load flag. On the first resume it asks SiloFillLevelController for initial data, and
 * it keeps retrying on later resumes while that request ends cancelled. The Data and IsLoading
 * setters push changes to the adapter and progress bar on the UI thread, but only while resumed,
 * so OnResume pushes both again. Scroll offsets, flags, data serialized by the controller and
 * adapter view states survive recreation through the saved bundle. Saving checks capacity, asks
 * for confirmation if it is exceeded, then sends the data and finishes the activity with Ok on
 * success.
 */
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core;
using MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FillLevels.Controllers.Add;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using ApplicationSettings = MILEZO.MOB.Data.Settings.ApplicationSettings;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel
{
    class FillLevelNewFragment : PropertyEditingFragment
    {
        RecyclerView mRecyclerView;

        MILEZOProgressBar mProgressBar;
        IMenuItem mMenuSave;

        /// <summary>
        /// Captured in OnSaveInstanceState and applied as child offsets when the view is rebuilt.
        /// </summary>
        int mScrollX = -1;
        int mScrollY = -1;

        string mSiloId;
        /// <summary>
        /// Stays true until a GetData call completes without being cancelled.
        /// </summary>
        Boolean mIsFirstLoad;

        SiloFillLevelController mController;

        FillLevelNewAdapter mAdapter;

        /// <summary>
        /// Per-property editing state, handed to the adapter and serialized with the instance
        /// state.
        /// </summary>
        Dictionary<String, PropertyEditingState> mViewStates;

        bool mIsLoading;

        FillLevelData mData;

        public override string ActionBarTitle => SiloMngtStrings.FillLevel_Title;

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }

            set
            {
                // The UI is only updated when the value actually changes.
                if (this.mIsLoading != value)
                {
                    this.mIsLoading = value;
                    UpdateUiIsLoading();
                }
            }
        }

        public FillLevelData Data
        {
            get
            {
                return mData;
            }

            set
            {
                // This is a reference comparison, so reassigning the same data object does not
                // refresh the adapter.
                if (this.mData != value)
                {
                    this.mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiIsLoading()
        {
            RunOnUiThread(() =>
            {
                // While the fragment is not resumed the update is skipped, and OnResume repeats it
                // later.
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
                    mAdapter.Datas = this.mData;
                }
            });
        }

        public static FillLevelNewFragment NewInstance(string siloId)
        {
            FillLevelNewFragment fragment = new FillLevelNewFragment();
            Bundle args = new Bundle();
            args.PutString("mSiloId", siloId);
            // Starting with the flag set makes the first OnResume fetch data from the controller.
            args.PutBoolean("mIsFirstLoad", true);
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // If no view was ever created, the offsets stored earlier are saved unchanged.
            if (this.mRecyclerView != null)
            {
                this.mScrollX = this.mRecyclerView.ComputeHorizontalScrollOffset();
                this.mScrollY = this.mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", this.mScrollX);
            outState.PutInt("mScrollY", this.mScrollY);
            outState.PutString("mSiloId", mSiloId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);
            outState.PutBoolean("IsLoading", IsLoading);
            // The controller turns the data into a string, and RestoreInstanceState in OnCreate
            // reverses this.
            outState.PutString("Data", this.mController.SaveInstanceState(this.Data));

            // The adapter's current states take precedence over the ones captured when the
            // fragment was created.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller must be resolved before restoration, because RestoreInstanceState
            // depends on it.
            this.mController = AppState.Instance.Container.GetInstance<SiloFillLevelController>();

            if (savedInstanceState != null)
            {
                // Restore values from saved instance state
                this.mScrollX = savedInstanceState.GetInt("mScrollX");
                this.mScrollY = savedInstanceState.GetInt("mScrollY");
                this.mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                this.mSiloId = savedInstanceState.GetString("mSiloId");
                // Pending requests were cancelled in OnPause, so loading starts as false and
                // OnResume sets it again when it loads.
                this.IsLoading = false;
                var jsonDescription = savedInstanceState.GetString("Data");
                // At this point no adapter exists yet, so UpdateUiData changes nothing, and the
                // data reaches the adapter through its constructor in OnCreateView.
                this.Data = this.mController.RestoreInstanceState(jsonDescription);
                this.mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                this.mSiloId = this.Arguments.GetString("mSiloId");
                this.mIsFirstLoad = this.Arguments.GetBoolean("mIsFirstLoad");
                // Starts empty until the controller's first GetData result arrives.
                this.Data = new FillLevelData();
                this.mViewStates = new Dictionary<String, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = inflater.Inflate(Resource.Layout.fragment_silo_activity, null);

            this.mRecyclerView = v.FindViewById<RecyclerView>(Resource.Id.silo_activity_recyclerview);
            this.mProgressBar = v.FindViewById<MILEZOProgressBar>(Resource.Id.silo_activity_progressbar);

            // The same adapter is stored both in the inherited Adapter property and in mAdapter.
            Adapter = mAdapter = new FillLevelNewAdapter(mData);
            mAdapter.ViewStates = mViewStates;

            this.mRecyclerView.SetAdapter(mAdapter);
            this.mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            this.mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            this.mRecyclerView.OffsetChildrenVertical(mScrollY);
            this.mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Required for OnCreateOptionsMenu to be called, which creates the save item.
            HasOptionsMenu = true;

            return v;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();

            // The handler is attached only while resumed, and OnPause detaches it.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // If the fragment pauses while this awaits, OnPause cancels the request.
                var result = await mController.GetData(mSiloId);

                HandleGetData(result);

                // A cancelled result leaves the flag true, so the next OnResume retries. This
                // happens, for example, when the user leaves the screen mid-load.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Pushes the state again, because setter updates were skipped while the fragment was
            // not resumed.
            UpdateUiIsLoading();
            UpdateUiData();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Cancelling here is why restored state resets IsLoading to false.
            mController.CancelAllRequests();

            mAdapter.RowClicked -= HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_silo_activity_add, menu);

            mMenuSave = menu.FindItem(Resource.Id.silo_activity_add_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (this.mMenuSave.ItemId == item.ItemId)
            {
                // When the new amount exceeds capacity under the application settings, SetData
                // runs only if the user confirms with OK.
                if (mData.IsNewAmountMoreThanCapacity(AppState.Instance.Container.GetInstance<ApplicationSettings>()))
                {
                    EventHandler <Android.Content.DialogClickEventArgs> posEvent = new EventHandler<Android.Content.DialogClickEventArgs>(delegate (object obj, Android.Content.DialogClickEventArgs e)
                    {
                        SetData();
                    });
                    CreateAndShowAlert(Strings.App_Warning_Title, string.Format("{0} {1}", SiloMngtStrings.FillLevel_AmountMoreThanCapacity, Strings.App_Warning_Continue_Content), Strings.App_OK, posEvent, Strings.App_Cancel);
                }
                else
                {
                    SetData();
                }
                
                // The save item counts as handled whether or not anything was sent.
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        void HandleGetData(MilezoEventArgs<FillLevelData> e)
        {
            // States other than Success and Error are ignored and leave Data as it is.
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:
                    this.Data = e.Data;
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case global::MOB.Common.Data.ResultState.Success:

                    // Activity is null once the fragment has been detached, for example if the
                    // save finished after the user left the screen.
                    if (Activity != null)
                    {
                        Activity.SetResult(Android.App.Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case global::MOB.Common.Data.ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        async void SetData()
        {
            // Prevents a second save while a load or save request is still running.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var result = await mController.SetData(this.Data);
            HandleSetData(result);

            // Reset after both success and error, so a failed save can be retried.
            IsLoading = false;
        }
    }
}
