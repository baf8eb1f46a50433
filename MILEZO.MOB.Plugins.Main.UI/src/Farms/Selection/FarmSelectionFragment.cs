/*
 * Shows the farms the user can pick, loads them through FarmSelectionController and switches the
 * selected farm when a row is tapped. On the first resume it awaits GetFarm, then pushes the
 * current list to the adapter and asks the controller for a server refresh, while data pushed by
 * the controller arrives through the DataUpdated event. IsLoading drives the progress bar and
 * blocks a second tap while a load or switch is running. Across recreation the farm list and the
 * first-load flag go into the saved bundle and are rebuilt with PopulatePropertiesData. The edit
 * menu item is forwarded to the hosting activity through IFarmSelectionListener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Error;
using MILEZO.MOB.Plugins.Main.Core.Farms.Selection;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.UI.LeftMenu;
using MILEZO.MOB.UI.Widget;
using MILEZO.MOB.UI.Plugins;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Plugins.Entries;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.Plugins.Main.UI.Setup;
using MILEZO.Shared.Core.Error;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Main.UI.Farms.Selection
{
    public class FarmSelectionFragment : ActionBarFragment
    {
        #region Fields
        /// <summary>
        /// Stays true until a load finishes without being cancelled; while it is true, each
        /// OnResume runs GetFarm.
        /// </summary>
        private bool mIsFirstLoad = true;
        private MILEZOProgressBar mProgressBar;
        private RecyclerView mRecyclerView;
        private LeftMenuInvoker mLeftMenuInvoker;
        private IMenuItem mMenuEdit;

        private IFarmSelectionListener mListener;

        private FarmSelectionController mController;
        private FarmSelectionAdapter mAdapter;
        /// <summary>
        /// Backing field of IsLoading; write through the property so the progress bar follows the
        /// value.
        /// </summary>
        private bool mIsLoading;
        #endregion

        #region ActionBarFragment
        public override string ActionBarTitle
        {
            get { return MainStrings.FarmSelection_Title; }
        }
        #endregion

        #region Propertys
        /// <summary>
        /// Only a real change calls UpdateUiLoading, so setting the same value again posts nothing
        /// to the UI thread.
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

        private FarmInfo mFarmListItems;
        /// <summary>
        /// The setter only stores the data; the adapter does not see it until UpdateUiAdapterItems
        /// runs.
        /// </summary>
        public FarmInfo FarmListItems
        {
            get { return mFarmListItems; }
            set
            {
                if (mFarmListItems != value)
                {
                    mFarmListItems = value;
                }
            }
        }
        #endregion

        #region IUpdateUiDataWindow Handle
        private void UpdateUiLoading()
        {
            RunOnUiThread(() =>
            {
                // When the fragment is not resumed the visibility change is dropped rather than
                // queued.
                if (IsResumed)
                {
                    mProgressBar.Visibility = IsLoading ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        private void UpdateUiAdapterItems()
        {
            RunOnUiThread(() =>
            {
                if (IsResumed)
                {
                    // The adapter gets the whole FarmInfo and redraws every row. A call made while
                    // not resumed does nothing, but OnResume calls this again, so the list catches
                    // up there.
                    mAdapter.Datas = mFarmListItems;
                    mAdapter.NotifyDataSetChanged();
                }
            });
        }
        #endregion

        #region BaseFragment
        public static FarmSelectionFragment NewInstance()
        {
            var fragment = new FarmSelectionFragment();
            var bundle = new Bundle();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean("IsLoading", IsLoading);
            outState.PutBoolean("IsFirstLoad", mIsFirstLoad);
            // Flattens the grouped FarmData into one list of Farm objects, removing duplicates
            // only within each group. For example, groups [A, A] and [B] save as [A, B], but A in
            // two different groups is saved twice. OnCreate rebuilds the groups from this list
            // plus the connected-BFN string list.
            var allFarms = FarmListItems.FarmData.SelectMany(p => p.Select(t => t.Obj).Distinct()).ToList();
            outState.PutString("AllFarms", allFarms.Serialize());
            outState.PutString("ConnectedBFNFarms", FarmListItems.FarmHasConnectedBFN.Serialize());
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Starts with an empty FarmInfo, so FarmListItems is not null before the first load
            // returns.
            mFarmListItems = new FarmInfo();
            mLeftMenuInvoker = AppState.Instance.Container.GetInstance<LeftMenuInvoker>();

            mController = AppState.Instance.Container.GetInstance<FarmSelectionController>();
            // Subscribed here and removed in OnDestroy, so pushed data updates FarmListItems
            // across pause and resume for as long as the fragment exists.
            mController.DataUpdated += HandleOnDataUpdated;

            if (savedInstanceState != null)
            {
                // Requests were cancelled at pause, so loading starts cleared.
                IsLoading = false;
                mIsFirstLoad = savedInstanceState.GetBoolean("IsFirstLoad");
                var farms = savedInstanceState.GetString("AllFarms").Deserialize<List<Farm>>();
                var connectedBFNFarms = savedInstanceState.GetString("ConnectedBFNFarms").Deserialize<List<string>>();
                // The rebuilt list reaches the adapter on resume. Because mIsFirstLoad also comes
                // from the bundle, a restored fragment skips GetFarm when an earlier load had
                // finished.
                FarmListItems = mController.PopulatePropertiesData(farms, connectedBFNFarms);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Pending requests are cancelled and the handler removed, pairing the subscription
            // made in OnCreate.
            mController.CancelAllRequests();
            mController.DataUpdated -= HandleOnDataUpdated;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_farmselection, null);
            mProgressBar = view.FindViewById<MILEZOProgressBar>(Resource.Id.FarmSelection_ProgressBar);
            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.FarmSelection_RecyclerView);

            mAdapter = new FarmSelectionAdapter();
            mRecyclerView.SetAdapter(mAdapter);
            mRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            var dividerItemDecoration = new MILEZODividerItemDecoration(Activity, MILEZODividerItemDecoration.VERTICAL_LIST, Resource.Drawable.app_vertical_divider);
            mRecyclerView.AddItemDecoration(dividerItemDecoration);

            // Enables OnCreateOptionsMenu, where the edit item may be added.
            HasOptionsMenu = true;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // Null when the host does not implement the interface; OnOptionsItemSelected checks
            // for that before calling it.
            mListener = context as IFarmSelectionListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            mListener = null;
        }

        public async override void OnResume()
        {
            base.OnResume();

            // Row taps are handled only between resume and pause; OnPause removes this handler.
            mAdapter.ItemRowClicked += HandleOnSelectFarm;

            // While the flag holds, the load is awaited first, so the adapter update below already
            // has its result.
            if (mIsFirstLoad)
            {
                await GetFarm();
            }

            UpdateUiAdapterItems();
            // The returned value is not read here; this fragment changes its list only through
            // HandleOnGetFarm and the DataUpdated handler.
            await mController.GetFarmFromServer();
        }

        public override void OnPause()
        {
            base.OnPause();

            mAdapter.ItemRowClicked -= HandleOnSelectFarm;
            mController.CancelAllRequests();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Without the create/delete farm permission no menu is inflated and mMenuEdit stays
            // null, so OnOptionsItemSelected passes every item to the base class.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM))
            {
                inflater.Inflate(Resource.Layout.fragment_farmselection_menu, menu);
                mMenuEdit = menu.FindItem(Resource.Id.FarmSelection_Menu_Edit);
                mMenuEdit.SetTitle(Strings.App_Edit);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (mMenuEdit != null && mMenuEdit.ItemId == item.ItemId)
            {
                if (mListener != null)
                {
                    mListener.FarmSelectionEditClicked(this, new EventArgs());
                }
                // Reported as handled even when no listener is attached, so the base class never
                // receives the edit item.
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
        #endregion

        #region PrivateMethods
        private async Task GetFarm()
        {
            IsLoading = true;

            var response = await mController.GetFarm();
            HandleOnGetFarm(response);
            // Cleared even when the load fails, so a failed first load is not retried on the next
            // resume; kept when the load was cancelled at pause, so the next resume fetches again.
            mIsFirstLoad = response.IsCancelled;

            IsLoading = false;
        }

        private void HandleOnGetFarm(MilezoEventArgs<FarmInfo> e)
        {
            RunOnUiThread(() =>
            {
                // Only Success replaces the list; Cancelled and Error keep the current one, and
                // Error also shows the message in an alert.
                switch (e.State)
                {
                    case ResultState.Success:
                        FarmListItems = e.Data;
                        break;
                    case ResultState.Cancelled:
                        break;
                    case ResultState.Error:
                        CreateAndShowAlert(Strings.App_Error_Title, e.ErrData.Message, Strings.App_OK);
                        break;
                }
            });
        }

        private async void HandleOnSelectFarm(string farmId)
        {
            // Taps are ignored while a load or another switch runs, because both set IsLoading.
            if (IsLoading)
                return;

            IsLoading = true;
            var result = await mController.SetSelectedFarm(farmId);
            // Built before the outcome is known so the error dialog's OK handler can compare
            // codes: only the connection error raised while switching still opens the default left
            // menu item.
            var switchFarmConnError = new MainErrorHelper().GetErrorInfo(MainErrorCode.FarmSelectionSwitchingConnectionError, ErrorType.Error);

            // The adapter is redrawn whatever the result of the switch.
            if (mAdapter != null)
                mAdapter.NotifyDataSetChanged();

            switch (result.State)
            {
                case ResultState.Success:
                    // On success the left menu's default item is shown using this fragment's
                    // context.
                    await mLeftMenuInvoker.ShowDefaultItem(this.Context);
                    break;
                case ResultState.Cancelled:
                    break;
                case ResultState.Error:
                    EventHandler<DialogClickEventArgs> onOKClicked = async (sender, e) =>
                    {
                        if (switchFarmConnError.Code == result.ErrData.Code)
                        {
                            await mLeftMenuInvoker.ShowDefaultItem(this.Context);
                        }
                    };
                    CreateAndShowAlert(Strings.App_Error_Title, result.ErrData.Message, Strings.App_OK, onOKClicked);
                    break;
            }

            // Reset as soon as the result is handled; the error dialog's OK handler runs later and
            // is not covered by this flag.
            IsLoading = false;
        }

        private void HandleOnAddFarmClicked(object sender, System.EventArgs e)
        {
            // NewTask together with ClearTask starts farm setup in a fresh task with the current
            // one cleared, so back does not return to this list.
            var activity = new Intent(Activity, typeof(FarmSetupActivity));
            activity.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            StartActivity(activity);
        }

        private void HandleOnDataUpdated(MilezoEventArgs<FarmInfo> args)
        {
            // Raised by the controller; the list is stored at once but redrawn only if the
            // fragment is resumed.
            FarmListItems = args.Data;
            UpdateUiAdapterItems();
        }
        #endregion

        #region Interfaces
        /// <summary>
        /// Implemented by the hosting activity; OnAttach picks it up by casting the context.
        /// </summary>
        internal interface IFarmSelectionListener
        {
            void FarmSelectionEditClicked(object sender, System.EventArgs e);
        }
        #endregion
    }
}
