/*
 * Drives the screen that creates a farm visit for one farm. A new instance carries the farm id and
 * a first-load flag. OnCreate restores or initialises the model and per-field view states before
 * OnCreateView builds the VisitNewAdapter from them. The first OnResume asks VisitAddController
 * for initial data. Save checks the view states for errors and then submits the model through the
 * controller, finishing the activity with an OK result on success. Scroll offsets, flags, the
 * serialized model and view states all go into saved instance state.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using MOB.Common.Data;
using MOB.Common.Error;
using System;
using System.Linq;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    public class VisitNewFragment : PropertyEditingFragment
    {
        /// <summary>
        /// -1 until an offset has been read from the recycler view in OnSaveInstanceState.
        /// </summary>
        private int mScrollX = -1;
        private int mScrollY = -1;

        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private IMenuItem mMenuSave;

        private VisitAddController mController;
        private VisitNewAdapter mAdapter;

        private string mFarmId;
        /// <summary>
        /// True from NewInstance until a load completes without being cancelled, so a cancelled
        /// load is retried on the next resume.
        /// </summary>
        private bool mIsFirstLoad;

        #region StateFields
        /// <summary>
        /// Per-field editing state, including validation errors, keyed by string. It is handed to
        /// the adapter in OnCreateView and read back from it when saving state.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, PropertyEditingState> mViewStates;

        private bool mIsLoading;
        public bool IsLoading
        {
            get => mIsLoading;
            set
            {
                // UI is refreshed only on an actual change of the flag.
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<FarmVisit> mData;
        public ModelData<FarmVisit> Data
        {
            get => mData;
            set
            {
                // Compares references, so assigning the same instance does not re-push data to the
                // adapter.
                if (!ReferenceEquals(mData, value))
                {
                    mData = value;
                    UpdateUiData();
                }
            }
        }
        #endregion

        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // Changes made while not resumed are skipped here. OnResume calls this again so
                // they are applied then.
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
                // mAdapter is null until OnCreateView runs; OnResume re-pushes data afterwards.
                if (IsResumed && mAdapter != null)
                {
                    mAdapter.Datas = mData;
                }
            });
        }

        public static VisitNewFragment NewInstance(string farmId)
        {
            var fragment = new VisitNewFragment();
            Bundle bundle = new Bundle();
            // Keys are the member names so OnCreate reads them back with the same nameof
            // expressions.
            bundle.PutString(nameof(mFarmId), farmId);
            bundle.PutBoolean(nameof(mIsFirstLoad), true);

            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets come from the live view when it exists; otherwise the previously restored
            // values are saved again.
            if (mRecyclerView != null)
            {
                mScrollX = mRecyclerView.ComputeHorizontalScrollOffset();
                mScrollY = mRecyclerView.ComputeVerticalScrollOffset();
            }
            outState.PutInt(nameof(mScrollX), mScrollX);
            outState.PutInt(nameof(mScrollY), mScrollY);
            outState.PutString(nameof(mFarmId), mFarmId);
            outState.PutBoolean(nameof(mIsFirstLoad), mIsFirstLoad);

            // state

            outState.PutBoolean(nameof(IsLoading), IsLoading);
            outState.PutString(nameof(Data), Data.Serialize());
            // The adapter's current view states replace the field before serializing, so edits
            // made in the list are kept.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }
            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved from the app container before state is restored, because restoring the
            // model needs the controller.
            mController = AppState.Instance.Container.GetInstance<VisitAddController>();
            ActionBarTitle = mController.Title;

            if (savedInstanceState != null)
            {
                mScrollX = savedInstanceState.GetInt(nameof(mScrollX));
                mScrollY = savedInstanceState.GetInt(nameof(mScrollY));

                mFarmId = savedInstanceState.GetString(nameof(mFarmId));
                mIsFirstLoad = savedInstanceState.GetBoolean(nameof(mIsFirstLoad));

                // state

                IsLoading = false;
                var data = savedInstanceState.GetString(nameof(Data)).Deserialize<ModelData<FarmVisit>>();
                // Properties are rebuilt by the controller from the deserialized model instead of
                // being taken from the serialized copy.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                Data = data;

                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<System.Collections.Generic.Dictionary<string, PropertyEditingState>>();
            }
            else
            {
                mFarmId = Arguments.GetString(nameof(mFarmId));
                mIsFirstLoad = Arguments.GetBoolean(nameof(mIsFirstLoad));

                // state
                Data = new ModelData<FarmVisit>();
                mViewStates = new System.Collections.Generic.Dictionary<string, PropertyEditingState>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.fragment_farm_activity, null);

            mProgressBar = rootView.FindViewById<MILEZOProgressBar>(Resource.Id.farm_activity_progressbar);
            mRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.farm_activity_recyclerview);
            // The same adapter instance is assigned to the base class Adapter and kept locally for
            // data and event updates.
            Adapter = mAdapter = new VisitNewAdapter(mData, mController, mFarmId);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Applies the restored offsets, which are -1 on a fresh start.
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));

            // Enables OnCreateOptionsMenu, which creates the save item that OnOptionsItemSelected
            // compares against.
            HasOptionsMenu = true;

            return rootView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override async void OnResume()
        {
            base.OnResume();
          
            // Paired with the unsubscribe in OnPause, so the handler is attached once per resume.
            mAdapter.RowClicked += HandleRowClick;

            if (mIsFirstLoad)
            {
                IsLoading = true;
                // The await may finish after OnPause has cancelled requests; IsCancelled then
                // keeps mIsFirstLoad true.
                MilezoEventArgs<ModelData<FarmVisit>> response = await mController.GetData(mFarmId);
                HandleGetData(response);
                mIsFirstLoad = response.IsCancelled;
                IsLoading = false;
            }
            // Reapplies data and loading state that may have been set while the fragment was not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();            
        }

        public override void OnPause()
        {
            base.OnPause();
            // Stops pending controller requests while the fragment is in the background.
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
                // validation
                MobErrorInfo error = mViewStates.Where(vs => vs.Value.HasError).Select(vs => vs.Value.ErrorInfo)?.FirstOrDefault();
                if (error != null)
                {
                    CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                // The save item is always consumed here, whether it showed an alert or submitted.
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void HandleGetData(MilezoEventArgs<ModelData<FarmVisit>> e)
        {
            switch (e.State)
            {
                // Any state other than Success or Error leaves Data as it is and shows nothing.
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
                    // Null-conditional calls because the fragment may already be detached when the
                    // save completes.
                    Activity?.SetResult(global::Android.App.Result.Ok, new global::Android.Content.Intent());
                    Activity?.Finish();
                    break;
                case ResultState.Error:
                    CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // Guards against double submission: a second tap while a save is pending returns here.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            // The whole current model is sent; the response is only used for its state and error.
            MilezoEventArgs<MasterChangeInfo> response = await mController.SetData(Data);
            HandleSetData(response);
            IsLoading = false;
        }
    }
}
