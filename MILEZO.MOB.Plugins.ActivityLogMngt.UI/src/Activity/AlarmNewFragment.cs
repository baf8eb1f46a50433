/*
 * Drives the screen for adding a farm alarm. It loads the alarm model through AlarmAddController,
 * shows its properties as editable rows in a RecyclerView, and saves it back through the
 * controller when the save menu item is picked. OnCreate must set up mData and mViewStates before
 * OnCreateView builds the adapter from those same references. OnResume attaches the row handler
 * and starts the first load, and OnPause cancels pending requests and detaches the handler. The
 * farm id, first-load flag, model, per-row edit states and scroll offsets go into the saved-state
 * bundle so a recreated fragment can carry on.
 */
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Farms.Activities.Alarms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Alarms;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;
using MILEZO.MOB.UI.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.Error;

using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.App;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    public class AlarmNewFragment : PropertyEditingFragment
    {
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;

        private IMenuItem mMenuSave;

        private AlarmAddController mController;

        private AlarmNewAdapter mAdapter;

        private string mFarmId;

        private bool mIsFirstLoad;

        private Dictionary<string, PropertyEditingState> mViewStates;

        private int mScrollX = -1;
        private int mScrollY = -1;
        private bool mIsLoading;

        /// <summary>
        /// The setter refreshes the progress bar only when the value actually changes, so setting
        /// the same value twice costs nothing.
        /// </summary>
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                if (mIsLoading != value)
                {
                    mIsLoading = value;
                    UpdateUiLoading();
                }
            }
        }

        private ModelData<FarmAlarm> mData;
        /// <summary>
        /// Assigning a new model hands it to the adapter, but only when the reference differs from
        /// the current one.
        /// </summary>
        public ModelData<FarmAlarm> Data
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

        /// <summary>
        /// Work is posted to the UI thread and skipped while the fragment is not resumed. OnResume
        /// calls this again so any skipped change still shows up.
        /// </summary>
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// When the fragment is not resumed or there is no adapter yet, the adapter is not updated
        /// here. OnResume and OnCreateView pick up the current mData later.
        /// </summary>
        private void UpdateUiData()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    if (mAdapter != null)
                    {
                        mAdapter.Datas = mData;
                    }
                }
            });
        }

        /// <summary>
        /// Stores the farm id and a first-load flag of true under the same keys OnSaveInstanceState
        /// uses. OnCreate reads them from Arguments only when there is no saved state.
        /// </summary>
        public static AlarmNewFragment NewInstance(string farmId)
        {
            var fragment = new AlarmNewFragment();
            var args = new Bundle();
            args.PutString("mFarmId", farmId);
            args.PutBoolean("mIsFirstLoad", true);
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Offsets are taken from the live list when it exists; otherwise the last stored
            // values are saved, which start at -1.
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
            outState.PutString("Data", Data.Serialize());

            // Takes the adapter's edit states when an adapter exists, so the user's unsaved row
            // edits survive recreation.
            if (mAdapter != null)
            {
                mViewStates = mAdapter.ViewStates;
            }

            outState.PutString("ViewStates", mViewStates.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The controller comes from the app container on every creation and supplies the
            // action bar title.
            mController = AppState.Instance.Container.GetInstance<AlarmAddController>();
            this.ActionBarTitle = mController.Title;

            if (savedInstanceState == null)
            {
                mFarmId = Arguments.GetString("mFarmId");
                mIsFirstLoad = Arguments.GetBoolean("mIsFirstLoad");
                this.Data = new ModelData<FarmAlarm>();
                mViewStates = new Dictionary<string, PropertyEditingState>();
            }
            else
            {
                mScrollX = savedInstanceState.GetInt("mScrollX");
                mScrollY = savedInstanceState.GetInt("mScrollY");
                mFarmId = savedInstanceState.GetString("mFarmId");
                mIsFirstLoad = savedInstanceState.GetBoolean("mIsFirstLoad");
                // A load running before recreation is not continued. The restored mIsFirstLoad
                // decides whether OnResume loads again.
                IsLoading = false;
                var data = savedInstanceState.GetString("Data").Deserialize<ModelData<FarmAlarm>>();
                // Only the model comes back from the bundle. Its property list is rebuilt from
                // that model by the controller before it is assigned.
                data.Properties = mController.GetPropertiesWithData(data.Model);
                this.Data = data;
                mViewStates = savedInstanceState.GetString("ViewStates").Deserialize<Dictionary<string, PropertyEditingState>>();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_farm_activity, null);

            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.farm_activity_progressbar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.farm_activity_recyclerview);

            // The adapter shares mData and mViewStates by reference, so edits made in rows show up
            // in the fragment's view-state dictionary.
            this.Adapter = mAdapter = new AlarmNewAdapter(mData, mController, mFarmId);
            mAdapter.ViewStates = mViewStates;
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false));
            mRecyclerView.OffsetChildrenHorizontal(mScrollX);
            mRecyclerView.OffsetChildrenVertical(mScrollY);
            mRecyclerView.AddItemDecoration(new MILEZODividerItemDecoration(this.Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider));
            // Without this flag OnCreateOptionsMenu is not called, and mMenuSave stays unset.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// The handler is attached before any await, so it is registered even while the first load
        /// is running.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            mAdapter.RowClicked += HandleRowClick;
            if (mIsFirstLoad)
            {
                IsLoading = true;
                var eventArgs = await mController.GetData(mFarmId);
                HandleGetData(eventArgs);

                // The flag stays true only when the load was cancelled, for example by
                // CancelAllRequests in OnPause, so the next resume tries again. After an Ok or
                // Error result it is not reloaded.
                mIsFirstLoad = eventArgs.IsCancelled;
                IsLoading = false;
            }

            // Pushes any data or loading changes that were skipped while the fragment was not
            // resumed.
            UpdateUiData();
            UpdateUiLoading();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Cancelling here can finish an awaiting load in OnResume with IsCancelled set.
            // Detaching pairs with the subscription in OnResume, so the handler is never added
            // twice.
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
                // Takes the first edit state with an error, in dictionary enumeration order. Only
                // that one message is shown, and nothing is saved.
                var notValid = mViewStates
                    .Where(vs => vs.Value.HasError)
                    .Select(vs => vs.Value.ErrorInfo)
                    .FirstOrDefault();

                if (notValid != null)
                {
                    this.CreateAndShowAlert(Strings.App_Error_Title, notValid.Message, Strings.App_OK);
                }
                else
                {
                    SetData();
                }
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Only Ok replaces Data; Error shows an alert. Any other state, such as a cancelled
        /// request, leaves the current model in place.
        /// </summary>
        private void HandleGetData(MilezoEventArgs<ModelData<FarmAlarm>> e)
        {
            switch (e.State)
            {
                case ResultState.Ok:
                    this.Data = e.Data;
                    break;
                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }

        private async void SetData()
        {
            // Ignores a save while any load or save is running, which stops repeated taps from
            // sending the model twice.
            if (IsLoading)
            {
                return;
            }
            IsLoading = true;
            MilezoEventArgs<MasterChangeInfo> result = await mController.SetData(this.Data);
            HandleSetData(result);
            IsLoading = false;
        }

        /// <summary>
        /// On success the host activity gets Result.Ok and finishes, but only if the fragment is
        /// still attached. On error the alert is shown and the user stays on the form.
        /// </summary>
        private void HandleSetData(MilezoEventArgs e)
        {
            switch (e.State)
            {
                case ResultState.Ok:
                    if (this.Activity != null)
                    {
                        Activity.SetResult(Result.Ok, new Intent());
                        Activity.Finish();
                    }
                    break;
                case ResultState.Error:
                    this.CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                    break;
            }
        }
    }
}
