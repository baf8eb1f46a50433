/*
 * Lets the user enter a new power-failure record for one farm and save it. On the first resume it
 * asks the controller for starting data for the farm id and shows it through a RecyclerView
 * adapter. The save menu item checks the per-property editing states for errors before sending the
 * data back through the controller. The loading flag and the data are properties whose setters
 * push changes to the UI on the UI thread, but only while the fragment is resumed. The farm id,
 * first-load flag, scroll offsets, data and view states are kept in the saved-instance bundle, so
 * OnCreate restores them before OnCreateView builds the adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.PowerFailures;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity {
    public class PowerFailureNewFragment : PropertyEditingFragment {
        /// <summary>
        /// Scroll offsets start at -1, are captured in OnSaveInstanceState, and are applied to the
        /// list's children in OnCreateView.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;
        private PowerFailureAddController mController;
        private PowerFailureNewAdapter mAdapter;

        private string mFarmId;
        /// <summary>
        /// Stays true until a GetData call finishes without being cancelled; OnResume uses it to
        /// decide whether to fetch.
        /// </summary>
        private bool mIsFirstLoad;

        /// <summary>
        /// Editing state per property key; it is read on save to find the first validation error
        /// and is written into the bundle so edits survive recreation.
        /// </summary>
        private Dictionary<string, PropertyEditingState> mViewStates;
        
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // The UI is refreshed only when the value actually changes; assigning the same
                // value again does nothing.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }
        private bool mIsLoading;

        public ModelData<FarmPowerFailure> Data
        {
            get => mData;
            set
            {
                // As with IsLoading, the adapter is updated only when a different value is
                // assigned.
                if (mData != value)
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }
        private ModelData<FarmPowerFailure> mData;

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Updates made while the fragment is not resumed are dropped here; OnResume calls
                // both update methods again so the view catches up.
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
                if (IsResumed)
                {
                    // Before OnCreateView the adapter does not exist yet; data set in OnCreate
                    // reaches it through the adapter's constructor instead.
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            });
        }
        
        /// <summary>
        /// Puts the farm id and a true first-load flag in the arguments; OnCreate reads them only
        /// when there is no saved state.
        /// </summary>
        public static PowerFailureNewFragment NewInstance(string farmId)
        {
            var result = new PowerFailureNewFragment();

            var bundle = new Bundle();
            bundle.PutString("mFarmId", farmId);
            bundle.PutBoolean("mIsFirstLoad", true);

            result.Arguments = bundle;

            return result;
        }

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);

            // Offsets are re-read only while the list exists; otherwise the last captured values
            // are saved again.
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
            // Data goes into the bundle as a string; after deserializing, OnCreate rebuilds its
            // Properties from the model through the controller.
            outState.PutString("Data", Data.Serialize());

            // The adapter's current states are taken so edits made since the adapter was created
            // are saved too.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The controller comes from the app container and also supplies the action bar title.
            mController = AppState.Instance.Container.GetInstance<PowerFailureAddController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");

                mFarmId = savedInstanceState.GetString("mFarmId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");

                // An interrupted load is not treated as running after recreation; if mIsFirstLoad
                // is still true, OnResume fetches again.
                IsLoading = false;
                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<FarmPowerFailure>>();
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
            else
			{
                mFarmId = Arguments.GetString("mFarmId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");

                Data = new ModelData<FarmPowerFailure>();

                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_farm_activity, null);

            mProgressBar = rootView.FindViewById<MILEZOProgressBar>(Resource.Id.farm_activity_progressbar);
            mRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.farm_activity_recyclerview);

            // The adapter is built from the data, controller and farm id restored in OnCreate and
            // is given the saved view states.
            Adapter = mAdapter = new PowerFailureNewAdapter(mData, mController, mFarmId);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
			mRecyclerView.OffsetChildrenHorizontal(mScrollX);
			mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

			// Enables OnCreateOptionsMenu, which adds the save item.
			HasOptionsMenu = true;
            
            return rootView;
        }
        
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public async override void OnResume()
        {
            base.OnResume();
            
            // The row handler is attached here and removed in OnPause, so it is attached only
            // while the fragment is resumed.
            mAdapter.RowClicked += HandleRowClick;

			if (mIsFirstLoad)
            {
                IsLoading = true;
                var result = await mController.GetData(mFarmId);
                HandleGetData(result);
                // If OnPause cancelled the request, the result is cancelled and the flag stays
                // true, so the next resume retries; after success or an error it becomes false and
                // no further fetch happens.
                mIsFirstLoad = result.IsCancelled;
                IsLoading = false;
            }
            
            // Re-applies data and loading state in case the setters ran while the fragment was not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();

            // Pending controller requests are cancelled; the handlers ignore a cancelled result,
            // so no alert or finish follows.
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
                // Only the first state with an error, in dictionary enumeration order, is
                // reported; the data is saved only when no state has an error.
                var errorInfo = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo).FirstOrDefault();
                if (errorInfo != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, errorInfo.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<FarmPowerFailure>> e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    // Assigning through the property pushes the new data to the adapter.
                    Data = e.Data;
                    break;
                case ResultState.Cancelled:
                    break;
                default:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Success:
                    if (Activity != null)
                    {
                        // A successful save returns Ok to the caller and closes the host activity;
                        // this is skipped when the fragment has no activity.
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Cancelled:
                    break;
                default:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // While a load or save is in progress, further save taps are ignored, so the same data
            // is not submitted twice.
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
