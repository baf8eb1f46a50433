/*
 * Hosts a form for adding a new hardware issue to a farm. On its first resume it asks the
 * HardwareIssueAddController for the data for mFarmId and shows the data's properties through a
 * HardwareIssueNewAdapter in a vertical list. The save menu item sends Data back through the
 * controller and finishes the activity on success. The Data and IsLoading setters update the
 * adapter and progress bar only while the fragment is resumed, so OnResume applies both again.
 * Scroll offsets, the farm id, the data and the per-property editing states go into the saved
 * bundle so they survive rotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;

using MILEZO.MOB.Data;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Farms.Activities.HardwareIssues;
using MILEZO.MOB.Data.Permissions;

using MILEZO.MOB.Core.Resources;

using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.HardwareIssues;

using MOB.Common.Data;

using SimpleInjector;
namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    /// <summary> Farm Activity Hardware Issue New Fragment. </summary>
    public class HardwareIssueNewFragment : PropertyEditingFragment
    {
        // Controls
        private MILEZOProgressBar mProgressBar;
        private Android.Support.V7.Widget.RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        /// <summary>
        /// Resolved from the app container in OnCreate and used for the title, for loading and
        /// saving, and for cancelling requests in OnPause.
        /// </summary>
        private HardwareIssueAddController mController;
        private HardwareIssueNewAdapter mAdapter;

        private string mFarmId;

        /// <summary>
        /// Scroll offsets captured in OnSaveInstanceState and applied to the list in OnCreateView;
        /// they stay -1 until a state has been saved.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        /// <summary>
        /// Stays true until a load finishes without being cancelled, and decides whether OnResume
        /// fetches data; it travels through Arguments and the saved bundle.
        /// </summary>
        private bool mIsFirstLoad;
        /// <summary>
        /// Per-property editing states, including validation errors; they are handed to the adapter
        /// and checked for errors before saving.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;

        /// <summary> Gets or sets a value indicating whether this is loading. </summary>
        /// <value> true if loading, false if not. </value>
        private bool mIsLoading;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                // The progress bar is only touched when the value actually changes.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<FarmHardwareIssue> mData;
        public ModelData<FarmHardwareIssue> Data
        {
            get { return mData; }
            set
            {
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Changes made while the fragment is not resumed are not shown here; OnResume
                // calls this again to catch up.
                if (IsResumed)
                {
                    mProgressBar.Visibility = (IsLoading) ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }
        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                // The adapter is null until OnCreateView runs, and Data is first assigned in
                // OnCreate, so this guard skips that early call.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        /// <summary> Creates a new instance of this fragment using the provided parameters.</summary>
        /// <param name="farmId"> Parent Farm Id. </param>
        /// <returns> HardwareIssueNewFragment. </returns>
        public static HardwareIssueNewFragment NewInstance(
            string farmId)
        {
            // OnCreate reads these same keys back from Arguments when there is no saved state;
            // mIsFirstLoad starts true so the first OnResume loads the data.
            var c = new HardwareIssueNewFragment();
            var args = new Bundle();
            args.PutString("mFarmId", farmId);
            args.PutBoolean("mIsFirstLoad", true);
            c.Arguments = args;
            return (c);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Take the offsets from the live list; if the view is gone, the last stored values are
            // saved instead.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }

            outState.PutInt("mScrollX", mScrollX);
            outState.PutInt("mScrollY", mScrollY);

            outState.PutString("mFarmId", mFarmId);
            outState.PutBoolean("mIsFirstLoad", mIsFirstLoad);

            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutString("Data", this.Data.Serialize());

            //------------------------------------------------------
            // From PropertyEditingFragment:
            // If the phone is rotated, the values will get lost.
            // Save them so that the app will still work.
            //------------------------------------------------------
            if (mAdapter != null)
            {
                // Pull the adapter's current states so that edits made since creation are saved
                // too.
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mController = AppState.Instance.Container.GetInstance<HardwareIssueAddController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mFarmId = savedInstanceState.GetString("mFarmId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                // A load that was running when the state was saved is not continued; the restored
                // mIsFirstLoad decides whether OnResume fetches again.
                IsLoading = false;

                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<FarmHardwareIssue>>();
                // The properties are rebuilt from the restored model through the controller rather
                // than read from the bundle.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                this.Data = data;

                //------------------------------------------------------
                // From PropertyEditingFragment:
                // If the phone is rotated, the values will get lost.
                // Save them so that the app will still work.
                //------------------------------------------------------
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mFarmId = Arguments.GetString("mFarmId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");

                // Starts empty; the real data arrives from the controller in OnResume.
                this.Data = new ModelData<FarmHardwareIssue>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_farm_activity, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_activity_progressbar);

            mRecyclerView = view.FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.farm_activity_recyclerview);
            // The adapter is built with the data already restored or created in OnCreate, and both
            // the Adapter property and mAdapter refer to it.
            this.Adapter = mAdapter = new HardwareIssueNewAdapter(mData, mController, mFarmId);
            // Hands the restored or empty states to the adapter so that earlier edits and errors
            // show again after rotation.
            mAdapter.ViewStates = mViewStates;

            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new Android.Support.V7.Widget.LinearLayoutManager(this.Activity, Android.Support.V7.Widget.LinearLayoutManager.Vertical, false));
            // Shifts the children by the saved offsets; on a fresh start both are -1.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity,
                MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Needed for OnCreateOptionsMenu to be called and the save item to appear.
            this.HasOptionsMenu = true;
            return (view);
        }
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public async override void OnResume()
        {
            base.OnResume();

            // Subscribed here and removed in OnPause, so row clicks are only handled while the
            // fragment is resumed.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetData(mFarmId);
                HandleGetData(result);

                // If OnPause cancelled the request, the flag stays true and the next OnResume
                // loads again; any other result, including an error, ends the first load.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }

            // Apply both states again, because their setters skip the UI while the fragment is not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();
        }
        public override void OnPause()
        {
            base.OnPause();

            // Cancels pending controller calls, so a first load still in flight comes back
            // cancelled.
            mController.CancelAllRequests();
            mAdapter.RowClicked -= HandleRowClick;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_farm_activity_add, menu);

            mMenuSave = menu.FindItem(Resource.Id.farm_activity_menu_save);
            mMenuSave.SetTitle(Strings.App_Save);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuSave.ItemId == item.ItemId)
            {
                // Only the first property with an error is reported, and saving goes ahead only
                // when no view state has one.
                var error = (from vs in mViewStates
                             where vs.Value.HasError == true
                             select vs.Value.ErrorInfo).FirstOrDefault();
                if (error == null)
                {
                    SetData();
                }
                else
                {
                    CreateAndShowAlert(Strings.App_Error_Title,
                        error.Message, Strings.App_OK);
                }
                // The save item counts as handled whether it saved or showed an error.
                return true;
            }
            return (base.OnOptionsItemSelected(item));
        }

        private void HandleGetData(MilezoEventArgs<ModelData<FarmHardwareIssue>> e)
        {
            switch (e.State)
            {
                case ResultState.Waiting:
                    break;

                case ResultState.Success:
                    this.Data = e.Data;
                    break;

                case ResultState.Error:
                    {
                        // On error the current Data is kept and only the message is shown.
                        CreateAndShowAlert(Strings.App_Error_Title,
                            e.ErrData.Message, Strings.App_OK);
                    }
                    break;
            }
        }
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Waiting:
                    break;

                case ResultState.Success:
                    {
                        // After the await the fragment may already be detached, and then there is
                        // no activity to finish.
                        if (Activity != null)
                        {
                            // An Ok result with an empty intent tells the calling activity that
                            // the save succeeded.
                            Activity.SetResult(global::Android.App.Result.Ok, new Intent());
                            Activity.Finish();
                        }
                    }
                    break;

                case ResultState.Error:
                    {
                        CreateAndShowAlert(Strings.App_Error_Title,
                            e.ErrData.Message, Strings.App_OK);
                    }
                    break;
            }
        }

        private async void SetData()
        {
            // Blocks a second save while a load or save is running, such as a double tap on the
            // menu item.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            var e = await mController.SetData(this.Data);
            HandleSetData(e);
            IsLoading = false;
        }
    }
}
